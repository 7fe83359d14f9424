/*
 * A dialog view model that reports a TResult back through a callback descriptor. InitFromBundle or
 * InitWithCallback supplies the descriptor, and SetResult or CloseDialog records the result and
 * marks it for delivery. OnClosed asks dialogService to invoke the callback only when a result was
 * marked and a descriptor exists.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class BaseDialogViewModel<TResult> : BaseViewModel, IDialogViewModel
	{
		internal readonly IDialogCallbackService dialogService;

		public const string DialogCallbackParameterKey = "DialogCallback";

		[ViewModelState(typeof(DialogCallbackDescriptorConverter))]
		protected DialogCallbackDescriptor CallbackDescriptor { get; private set; }

		private TResult result;
		protected bool invokeCallback;


		public BaseDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
			:base(dialogService, authenticationContext)
		{
			this.dialogService = dialogService;
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			base.InitFromBundle(parameters);


			string callbackDescriptorString;
			// Without the key, CallbackDescriptor stays null and OnClosed sends nothing.
			if (parameters.Data.TryGetValue(DialogCallbackParameterKey, out callbackDescriptorString))
				CallbackDescriptor = DialogCallbackDescriptor.Parse(callbackDescriptorString);
		}

		/// <summary>
		/// Unlike CloseDialog, this leaves the dialog open, and a later call replaces the stored
		/// result.
		/// </summary>
		protected void SetResult(TResult result)
		{
			this.result = result;
			invokeCallback = true;
		}

		protected void CloseDialog(TResult result)
		{
			this.result = result;
			invokeCallback = true;
			Close(this);
		}

		public void OnClosed()
		{
			if (invokeCallback && CallbackDescriptor != null)
				dialogService.InvokeCallback(CallbackDescriptor, result);
		}

		public  void InitWithCallback(DialogCallbackDescriptor callbackDescriptor)
		{
			// Builds the same entry that ShowDialog adds and passes it to Init, as navigation
			// would.
			Init(new MvxBundle(new Dictionary<string, string> { { DialogCallbackParameterKey, callbackDescriptor.ToString() } }));

		}

	}
}
