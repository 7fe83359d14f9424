/*
 * Base for two-choice dialogs. Subclasses supply the localization keys for the header and buttons,
 * and map the boolean answer to the dialog's result type. Init turns those keys into Literal
 * properties. The Accept and Cancel commands pass true or false to Close, which hands
 * GetResult(answer) to CloseDialog.
 */
using IXTADOR.IxneLio.Shared.ViewModels;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.Base
{
	public abstract class ChoiceDialogViewModel<T> : BaseDialogViewModel<T>, IChoiceDialogViewModel
	{
		public abstract string HeaderKey();
		public abstract string AcceptButtonKey();
		public abstract string CancelButtonKey();
		public abstract T GetResult(bool answer);

		[ViewModelState(typeof(LiteralConverter))]
		public Literal Header { get; set; }
		[ViewModelState(typeof(LiteralConverter))]
		public Literal Text { get; set; }

		[ViewModelState(typeof(LiteralConverter))]
		public Literal AcceptButtonText { get; set; }
		[ViewModelState(typeof(LiteralConverter))]
		public Literal CancelButtonText { get; set; }

		public ICommand Accept { get; }
		public ICommand Cancel { get; }

		public virtual void AcceptCommand()
		{
			Close(true);
		}

		public virtual void CancelCommand()
		{
			Close(false);
		}

		/// <summary>
		/// Every choice ends here, so an override can change how an answer closes the dialog while
		/// GetResult still decides the value returned.
		/// </summary>
		protected virtual void Close(bool answer)
		{
			CloseDialog(GetResult(answer));
		}

		protected ChoiceDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
		{
			Accept = new Command(AcceptCommand);
			Cancel = new Command(CancelCommand);
		}

		public virtual void Init()
		{
			string headerKey = HeaderKey();
			// A null header key leaves Header unset, so a dialog can have no title; the button
			// keys are wrapped without a null check.
			if (headerKey != null)
			{
				Header = new Literal(headerKey);
			}
			AcceptButtonText = new Literal(AcceptButtonKey());
			CancelButtonText = new Literal(CancelButtonKey());
		}
	}
}
