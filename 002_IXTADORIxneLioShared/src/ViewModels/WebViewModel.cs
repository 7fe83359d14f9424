/*
 * View model for a page that shows an HTML string under a title. Both values arrive in the
 * navigation bundle under the html and title keys, which ShowWebView fills, and both are kept as
 * view model state.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[GoogleAnalytics("Web")]
	public class WebViewModel : BaseViewModel
	{
		public const string HtmlKey = "html";
		public const string TitleKey = "title";

		public WebViewModel (IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
			:base (dialogService, authenticationContext)
		{
			PageTitle = string.Empty;
			Html = string.Empty;
		}

		[ViewModelState]
		public string PageTitle { get; protected set; }

		[ViewModelState]
		public string Html { get; protected set; }

		protected override void InitFromBundle (IMvxBundle parameters)
		{
			// A null bundle leaves both properties as the empty strings set in the constructor.
			// Keys other than html and title are ignored.
			if (parameters != null) {
				foreach (var kv in parameters.Data) {
					switch (kv.Key) {
					case HtmlKey:
						Html = kv.Value;
						break;
					case TitleKey:
						PageTitle = kv.Value;
						break;
					}
				}
			}
			base.InitFromBundle (parameters);
		}
	}
}
