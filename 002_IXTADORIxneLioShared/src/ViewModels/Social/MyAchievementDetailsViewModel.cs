/*
 * Sets the achievement details screen's display flags from the achievement's completion state.
 * Sharing is offered only once it is completed, progress and its header show only while it is not,
 * and the banner is always hidden. The constructor passes every service unchanged to the base
 * class.
 */
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class MyAchievementDetailsViewModel : AchievementDetailsViewModelBase
    {
        /// <summary>
        /// False while Achievement is null, so nothing can be shared before an achievement is set.
        /// </summary>
        public override bool CanShare { get { return Achievement != null && Achievement.IsCompleted(); } }

        public override bool ProgressVisible
        {
            get { return Achievement != null && !Achievement.IsCompleted(); }
        }

        public override bool ProgressHeaderVisible
        {
            get { return ProgressVisible; }
        }
        public override bool BannerVisible
        {
            get { return false; }
        }

        public MyAchievementDetailsViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IDeviceUserManager deviceUserManager, IDeviceActionsService deviceActionsService)
            : base(dialogService, authenticationContext, deviceUserManager, deviceActionsService) { }



    }
}
