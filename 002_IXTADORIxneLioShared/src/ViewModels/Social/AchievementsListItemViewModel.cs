/*
 * Builds one achievement row for a list, computing every displayed value once in the constructor
 * from the given achievement and a square image size. Unlike the details dialog, these are plain
 * properties and do not follow later changes to the achievement. A null achievement leaves the
 * title and display values at their defaults, and the row counts as not completed.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public class AchievementsListItemViewModel : AchievementsListItemViewModelBase
	{
		readonly IDeviceUserManager deviceUserManager;

		public string SubTitle { get; set; }

		public string CountDescription { get; set; }

		public string ImageUrl { get; set; }

		public int ImageAlpha { get; set; }

		public float CompletedProgress { get; set; }

		public bool IsCompleted { get; set; }

		public AchievementsListItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Achievement achievement, IDeviceUserManager deviceUserManager, int imageSize, AchievementRowType rowType)
			: base(dialogService, authenticationContext)
		{
			this.Achievement = achievement;
			this.deviceUserManager = deviceUserManager;
			RowType = rowType;
			if (achievement != null)
			{
                this.Title = new Literal("_Identity", achievement.Description);
				// A secret achievement shows the placeholder until it is completed; all others
				// show their explanation.
				SubTitle = achievement.IsSecret() && !achievement.IsCompleted() ? Resources.GetString("AchievementsSecret") : achievement.Explanation;
				CountDescription = string.Format("{0}/{1}", achievement.CurrentCount, achievement.RequiredCount);
				ImageUrl = deviceUserManager.GetImageResizedUrl(achievement.GetImageId(), imageSize, imageSize);
				// Fraction of the required count; for example, 2 of 5 fills 0.4 of the progress
				// bar.
				CompletedProgress = (float)(achievement.CurrentCount) / (float)(achievement.RequiredCount);
				// 255 when completed or secret, 65 otherwise, matching the alpha rule in the
				// details dialog.
				ImageAlpha = achievement.IsCompleted() || Achievement.IsSecret() ? 255 : 65;
				IsCompleted = achievement.IsCompleted();
			}
		}

		public override bool Completed()
		{
			return Achievement != null && Achievement.IsCompleted();
		}

		public override void EnsureUI()
		{
			// This hackfix should ensure the progress bar is set correctly
			// even if the original updating fails.
			RaisePropertyChanged(() => CompletedProgress);
			RaisePropertyChanged(() => Title);
		}
	}
}
