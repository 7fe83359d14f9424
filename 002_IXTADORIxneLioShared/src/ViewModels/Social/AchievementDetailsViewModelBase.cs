/*
 * Shows one achievement in a dialog, deriving text, progress, image URL and alpha from the
 * Achievement held in view model state. Init stores the user id and deserializes the achievement.
 * Setting Achievement raises change notifications for all properties, so every derived getter is
 * read again. Subclasses decide sharing and which parts are visible. Sharing is possible only
 * after CapturedImage has been set, and continuing closes the dialog with true.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public abstract class AchievementDetailsViewModelBase : BaseDialogViewModel<bool>, IItemRefreshViewModel
	{
		readonly IDeviceUserManager deviceUserManager;
		readonly IDeviceActionsService deviceActionsService;

		[ViewModelState]
		public string UserId { get; set; }

		private Achievement achievement;
		[ViewModelState(typeof(AchievementModelStateConverter))]
		public Achievement Achievement
		{
			get { return achievement; }
			set
			{
				achievement = value;
				// Every getter below is computed from the achievement, so one notification for all
				// properties keeps them in step.
				RaiseAllPropertiesChanged();
			}
		}

		public string Name
		{
			get { return Achievement == null ? string.Empty : Achievement.Description; }
		}

		public string Description
		{
			// The real explanation appears when the achievement is completed or not secret; only a
			// secret, unfinished one shows the secret placeholder.
			get { return Achievement == null ? string.Empty : Achievement.IsCompleted() || !Achievement.IsSecret() ? Achievement.Explanation : Resources.GetString("AchievementsSecret"); }
		}

		public string CountDescription
		{
			get { return Achievement == null ? string.Empty : string.Format("{0}/{1}", Achievement.CurrentCount, Achievement.RequiredCount); }
		}

		public float CompletedProgress
		{
			// Ratio of the two counts as a float; for example, 3 of 4 gives 0.75.
			get { return Achievement == null ? 0 : (float)(achievement.CurrentCount) / (float)(achievement.RequiredCount); }
		}

		public abstract bool CanShare { get; }
		public abstract bool ProgressVisible { get; }
		public abstract bool ProgressHeaderVisible { get; }
		public abstract bool BannerVisible { get; }

		public float ImageAlpha
		{
			// 255 when completed or secret, 65 otherwise; for example, an unfinished, non-secret
			// achievement is drawn at 65.
			get { return Achievement == null ? (float)0 : achievement.IsCompleted() || Achievement.IsSecret() ? 255 : (float)65; }
		}

		public string ImageUrl
		{
			get { return Achievement == null ? null : deviceUserManager.GetImageResizedUrl(Achievement.GetImageId(), 120, 120); }
		}

		public string CompletedBy
		{
			// The fraction is rounded to two places before scaling; for example, 0.4567 becomes
			// 0.46 and then about 46, which is inserted into the localized format.
			get { return Achievement == null ? string.Empty : string.Format(Resources.GetString("AchievementsCompletedByAll"), Math.Round((double)achievement.CompletedByFraction, 2) * 100d); }
		}

		public byte[] CapturedImage { get; set; }

		private Command shareCommand;
		public ICommand ShareCommand
		{
			get { return shareCommand; }
		}

		private Command continueCommand;
		public ICommand ContinueCommand
		{
			get { return continueCommand; }
		}

		public AchievementDetailsViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IDeviceUserManager deviceUserManager, IDeviceActionsService deviceActionsService)
			: base(dialogService, authenticationContext)
		{
			this.deviceUserManager = deviceUserManager;
			this.deviceActionsService = deviceActionsService;

			// The second delegate is the can-execute test, so sharing stays disabled until
			// CapturedImage is set; the image is shared under the name achievement.png.
			shareCommand = new Command(() => deviceActionsService.ShareImage(CapturedImage, "achievement.png"), 
			                           () => CapturedImage != null);
			continueCommand = new Command(() => CloseDialog(true));
		}

		public void Init(string userId, string serializedAchievement)
		{
			this.UserId = userId;
			this.Achievement = AchievementSerializer.DeserializeAchievement(serializedAchievement);
		}

		public void EnsureUI()
		{
			// This hackfix should ensure the progress bar is set correctly
			// even if the original updating fails.
			RaisePropertyChanged(() => CompletedProgress);
		}
	}
}
