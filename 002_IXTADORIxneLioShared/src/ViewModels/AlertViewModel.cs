/*
 * Backs an alert dialog whose title, message, button labels, Cancel visibility and icon flag come
 * from string key/value pairs. The static Show overloads put those pairs in an MvxBundle and send
 * a request for this view model to the resolved IMvxViewDispatcher. CreateAlertBundle builds the
 * same kind of bundle without sending it. On start, InitFromBundle reads the pairs back by the
 * public key constants, so writers and reader must use the same constants. The OK and Cancel
 * commands pass true or false to CloseDialog.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class AlertViewModel : BaseDialogViewModel<bool>
	{
		/// <summary>
		/// Keys shared by the Show helpers, CreateAlertBundle and InitFromBundle; a bundle entry
		/// whose key matches none of them is ignored.
		/// </summary>
		public const string MessageText = "message";
		public const string TitleKey = "title";
		public const string ShowCancelKey = "showCancel";
		public const string ViewModelId = "viewModelId";
		public const string OKButtonTranslationKey = "okButtonText";
		public const string CancelButtonTranslationKey = "cancelButtonText";
		/// <summary>
		/// Only this key's presence matters: InitFromBundle ignores its value and turns the icon
		/// off.
		/// </summary>
		public const string HideImageIcon = "iconImageEnabledKey";

		/// <summary>
		/// Defaults that stay in place when the bundle lacks the matching key.
		/// </summary>
		private string alertTitle = "Chess Coach";
		private string alertMessage = "Message";
		private bool cancelVisible;
		private bool iconImageEnabled = true;

		/// <summary>
		/// A bundle key replaces the whole Literal with a new one built from the supplied string.
		/// </summary>
		private Literal okText = new Literal("buttonOk");
		private Literal cancelText = new Literal("buttonCancel");

		public AlertViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
			: base(dialogService, authenticationContext)
		{
		}

		[ViewModelState]
		public string AlertTitle
		{
			get { return alertTitle; }
			set
			{
				alertTitle = value;
				RaisePropertyChanged(() => AlertTitle);
			}
		}

		[ViewModelState]
		public string AlertMessage
		{
			get { return alertMessage; }
			set
			{
				alertMessage = value;
				RaisePropertyChanged(() => AlertMessage);
			}
		}

		[ViewModelState]
		public bool CancelVisible
		{
			get { return cancelVisible; }
			set
			{
				cancelVisible = value;
				RaisePropertyChanged(() => CancelVisible);
			}
		}

		[ViewModelState]
		public bool IconImageEnabled
		{
			get { return iconImageEnabled; }
			set
			{
				iconImageEnabled = value;
				RaisePropertyChanged(() => IconImageEnabled);
			}
		}

		[ViewModelState]
		public Literal OkText
		{
			get { return okText; }
			set
			{
				okText = value;
				RaisePropertyChanged(() => OkText);
			}
		}

		[ViewModelState]
		public Literal CancelText
		{
			get { return cancelText; }
			set
			{
				cancelText = value;
				RaisePropertyChanged(() => CancelText);
			}
		}

		/// <summary>
		/// Each read builds a new Command; OK passes true and Cancel passes false, matching the
		/// base class's bool type argument.
		/// </summary>
		public ICommand Ok
		{
			get { return new Command(() => CloseDialog(true)); }
		}

		public ICommand Cancel
		{
			get { return new Command(() => CloseDialog(false)); }
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			// A null bundle skips all overrides and keeps the field defaults.
			if (parameters != null)
			{
				foreach (var param in parameters.Data)
				{
					switch (param.Key)
					{
						case MessageText:
							AlertMessage = param.Value;
							break;
						case TitleKey:
							AlertTitle = param.Value;
							break;
						// bool.ToString writes "True" or "False", which TryParse accepts. Because
						// the value goes straight into the field, the change is announced by hand.
						// On a failed parse such as "yes", TryParse sets the field to false and
						// continue skips the notification.
						case ShowCancelKey:
							if (!bool.TryParse(param.Value,out cancelVisible))
								continue;
							RaisePropertyChanged(() => CancelVisible);
							break;
						case OKButtonTranslationKey:
							OkText = new Literal(param.Value);
							break;
						case CancelButtonTranslationKey:
							CancelText = new Literal(param.Value);
							break;
						case HideImageIcon:
							// Writes the field directly, so no change notification is raised.
							iconImageEnabled = false;
							break;
					}
				}
			}
			// Base initialisation runs only after every override has been applied.
			base.InitFromBundle(parameters);
		}

		/// <summary>
		/// Example: Show("Saved", false) sends message "Saved" and showCancel "False", so the title
		/// stays "Chess Coach" and Cancel stays hidden.
		/// </summary>
		public static void Show(string message, bool showCancelButton)
		{
			var dispatcher = Mvx.Resolve<IMvxViewDispatcher>();
			dispatcher.ShowViewModel(new MvxViewModelRequest(typeof (AlertViewModel),
				new MvxBundle(new Dictionary<string, string> {{MessageText, message}, {ShowCancelKey, showCancelButton.ToString()}}),
				new MvxBundle(),
				new MvxRequestedBy(MvxRequestedByType.Unknown)));
		}

		/// <summary>
		/// Adds a title and an OK label key; the Cancel label keeps its default.
		/// </summary>
		public static void Show(string title, string message, bool showCancelButton, string okButtonTextKey)
		{
			var dispatcher = Mvx.Resolve<IMvxViewDispatcher>();
			dispatcher.ShowViewModel(new MvxViewModelRequest(typeof (AlertViewModel),
				new MvxBundle(new Dictionary<string, string>
				{
					{MessageText, message},
					{ShowCancelKey, showCancelButton.ToString()},
					{TitleKey, title},
					{OKButtonTranslationKey, okButtonTextKey}
				}),
				new MvxBundle(),
				new MvxRequestedBy(MvxRequestedByType.Unknown)));
		}

		/// <summary>
		/// Returns the bundle without dispatching it, and unlike Show it also carries a Cancel
		/// label key.
		/// </summary>
		public static MvxBundle CreateAlertBundle(string title, string message, bool showCancelButton,
			string okButtonTextKey,
			string cancelButtonTextKey)
		{
			return new MvxBundle(new Dictionary<string, string>
			{
				{MessageText, message},
				{ShowCancelKey, showCancelButton.ToString()},
				{TitleKey, title},
				{OKButtonTranslationKey, okButtonTextKey},
				{CancelButtonTranslationKey, cancelButtonTextKey}
			});
		}
	}
}
