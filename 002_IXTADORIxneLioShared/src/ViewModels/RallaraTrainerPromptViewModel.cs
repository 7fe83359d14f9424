/*
 * Screen that prompts about the Rallara trainer. Starting it tells the monitor the screen was
 * shown. The DontAsk command tells the monitor not to ask again and then closes this view model.
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Rallara Trainer Prompt View")]
    public class RallaraTrainerPromptViewModel : BaseViewModel
    {
        private readonly IDataStorage dataStorage;
        private readonly IRallaraTrainerMonitor mtMonitor;
        private readonly MvxCommand dontAsk;

        public ICommand DontAsk => dontAsk;

        public RallaraTrainerPromptViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IGameContext gameContext, IDataStorage dataStorage, IRallaraTrainerMonitor mtMonitor) : base(dialogService, authenticationContext)
        {
            this.dataStorage = dataStorage;
            this.mtMonitor = mtMonitor;
            dontAsk = new Command(OnClickDontAsk);
        }

        public override void Start()
        {
            base.Start();
            // Recorded after base.Start, once for every Start call.
            mtMonitor.DidShowScreen();
        }

        private void OnClickDontAsk()
        {
            mtMonitor.DoNotAskAgain();
            Close(this);
        }
    }
}
