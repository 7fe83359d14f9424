/*
 * Sets fixed display flags for achievement details. Sharing, the progress header and the banner
 * are always off, and progress shows whenever an achievement is set. The constructor forwards
 * every service unchanged to the base class.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;

using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class UserAchievementDetailsViewModel : AchievementDetailsViewModelBase
    {
        public override bool CanShare { get { return false; } }

        /// <summary>
        /// Completion is not checked here, so progress stays visible even for a completed
        /// achievement.
        /// </summary>
        public override bool ProgressVisible {
            get { return Achievement != null; }
        }

        public override bool ProgressHeaderVisible
        {
            get { return false; }
        }
        public override bool BannerVisible
        {
            get { return false; }
        }

        public UserAchievementDetailsViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IDeviceUserManager deviceUserManager, IDeviceActionsService deviceActionsService)
            : base(dialogService, authenticationContext, deviceUserManager, deviceActionsService) { }
    }
}
