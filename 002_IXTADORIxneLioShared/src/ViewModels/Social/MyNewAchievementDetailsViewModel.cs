/*
 * An achievement details screen for a newly earned achievement: it turns off sharing, progress and
 * the progress header, shows the banner, and adds a Continue command that closes the dialog.
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class MyNewAchievementDetailsViewModel : MyAchievementDetailsViewModel
    {
	    /// <summary>
	    /// These return constants, so they apply whatever achievement data the base holds.
	    /// </summary>
	    public override bool CanShare { get { return false; } }
	    public override bool ProgressVisible { get { return false; } }
	    public override bool ProgressHeaderVisible { get { return false; } }
	    public override bool BannerVisible { get { return true; } }

        public ICommand Continue
        {
            get { return continueCommand; }
        }

        private readonly ICommand continueCommand;

        public MyNewAchievementDetailsViewModel(IDialogCallbackService dialogService,
                           IAuthenticationContext authenticationContext,
			IDeviceUserManager deviceUserManager,
			IDeviceActionsService deviceActionsService)
            : base(dialogService, authenticationContext, deviceUserManager, deviceActionsService)
        {
            // Continue closes the dialog with true as its result.
            continueCommand = new Command(() => CloseDialog(true));
        }
    }
}
