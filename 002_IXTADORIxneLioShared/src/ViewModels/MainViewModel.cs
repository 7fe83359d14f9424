/*
 * Holds the injected configuration and exposes navigation to HomeViewModel, both through
 * ShowHomeView and through GoSimpleCommand, plus a bindable Hello text.
 */
using System.Linq.Expressions;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[GoogleAnalytics("Main view")]

	public class MainViewModel : BaseViewModel
    {
        private readonly Configuration configuration;


        public override void Start()
        {
            base.Start();
        }


        public void ShowHomeView()
        { 
            ShowViewModel<HomeViewModel>();
        
        }

        private  string _hello = "Hello MvvmCross";
               
        public MainViewModel(IDialogCallbackService dialogService, Configuration configuration, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
            this.configuration = configuration;
        }     

        public string Hello
		{ 
			get { return _hello; }
			// Raising the change notification through the expression lets bound views pick up the
			// new text.
			set { _hello = value; RaisePropertyChanged(() => Hello); }
		}

        public ICommand GoSimpleCommand
        { 
			get 
			{ 			
                // Builds a new Command on each get.
                return new Command(() => ShowViewModel<HomeViewModel>());		
			} 		
		}

       
    }
}
