/*
 * Shows a one-option dialog whose title is built from a message passed in the navigation bundle.
 * Choosing the option closes the dialog with the result true.
 */
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class EditProfileRequestDialogViewModel : BaseOptionsDialogViewModel<bool>
	{
		public const string MessageKey = "EditProfileMessageKey";

		public EditProfileRequestDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
		{
			Command command = new Command(() => this.CloseDialog(true));
			this.Options = new List<OptionItem>()
			{
				new OptionItem(new Literal("LiveEventsProfile", new object[0]), command)
			};
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			// The value comes from the bundle's Data indexer under MessageKey, and it becomes the
			// format argument of the title literal.
			string str = parameters.Data[MessageKey];
			this.DialogTitle = new Literal("LiveEventsCountry", new object[] { str });
			// DialogTitle is set first, before base.InitFromBundle runs.
			base.InitFromBundle(parameters);
		}
	}
}
