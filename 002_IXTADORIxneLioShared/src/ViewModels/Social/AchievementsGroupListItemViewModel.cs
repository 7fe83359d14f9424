/*
 * A group header row in the achievements list. It carries only the given title, always reports
 * itself completed, and does nothing when asked to refresh its UI.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public class AchievementsGroupListItemViewModel : AchievementsListItemViewModelBase
	{
		public AchievementsGroupListItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Literal title)
			: base(dialogService, authenticationContext)
		{
            this.Title = title;
			RowType = AchievementRowType.Group;
		}

		public override bool Completed()
		{
			return true;
		}

		public override void EnsureUI()
		{
		}
	}
}
