/*
 * A two-option dialog that asks the user to log in or to register for free. Choosing either option
 * closes the dialog and returns the matching LoginRequestResult to the caller.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class LoginRequestDialogViewModel : BaseOptionsDialogViewModel<LoginRequestResult>
	{
		public LoginRequestDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
			: base(dialogService, authenticationContext)
		{
			this.DialogTitle = new Literal("LiveEventsChallengeProfile");

			// Each command captures this instance and fires only when its option is chosen.
			var login = new Command(() => this.CloseDialog(LoginRequestResult.Login));
			var register = new Command(() => this.CloseDialog(LoginRequestResult.RegisterForFree));

			this.Options = new List<OptionItem>
			{
				new OptionItem(new Literal("Login"), login),
				new OptionItem(new Literal("RegisterFree"), register)
			};
		}
	}
}
