/*
 * Shows view-model HTML in a WebView and hands mail and web links to other apps. OnViewCreated
 * loads WebViewModel.Html against the app's asset folder and installs AnimatingWebViewClient,
 * which fades the page in when loading finishes and intercepts mailto: and http links before the
 * WebView follows them. Any other link loads inside the WebView.
 */
using Android.OS;
using Android.Views;
using Android.Webkit;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class WebViewView : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // base call needed to call ViewCreated method
            // ReSharper disable once RedundantCall
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.View_WebView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var webView = view.FindViewById<WebView>(Resource.Id.webView);
            // The view model must be a WebViewModel; any other type gives null here and the Html
            // read below throws.
            var viewModel = ViewModel as WebViewModel;

            // Null or empty HTML leaves the WebView blank and without the custom client.
            if (!viewModel.Html.IsNullOrEmpty())
            {
                webView.SetWebViewClient(new AnimatingWebViewClient(webView));
                // The asset base URL lets relative paths in the HTML resolve to files under the
                // app's assets.
                webView.LoadDataWithBaseURL("file:///android_asset/", viewModel.Html, "text/html", "utf-8", null); 
            }
        }
    }

    public class AnimatingWebViewClient : WebViewClient
    {
        readonly global::Android.Webkit.WebView webView;

        public AnimatingWebViewClient(global::Android.Webkit.WebView webView)
        {
            this.webView = webView;
        }

        public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);

			// fade in the view
			System.Threading.ThreadPool.QueueUserWorkItem(o => webView.Animate().SetDuration(500).Alpha(1.0f));
		}

        /// <summary>
        /// Returning true tells the WebView the URL was handled here; false lets it load the URL
        /// itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(global::Android.Webkit.WebView view, string url)
        {
			// Handling links with no view control and switch
			// back to the browser control
			// otherwise mail and link clicks would not work with this control

			// start mail client
			if (url.StartsWith("mailto:", System.StringComparison.Ordinal))
			{
				var mailTo = global::Android.Net.MailTo.Parse(url);
				global::Android.Content.Intent i = new global::Android.Content.Intent(global::Android.Content.Intent.ActionSend);
				i.PutExtra(global::Android.Content.Intent.ExtraEmail, new string[] { mailTo.To });
				i.PutExtra(global::Android.Content.Intent.ExtraText, mailTo.Body);
				i.PutExtra(global::Android.Content.Intent.ExtraSubject, mailTo.Subject);
				// Marks the intent as an email so mail apps pick it up; To, Body and Subject come
				// from the parsed mailto URL.
				i.SetType("message/rfc822");
				try
				{
					webView.Context.StartActivity(i);
				}
				catch (global::Android.Content.ActivityNotFoundException)
				{ }

				// Handled even when no mail app exists: the exception is swallowed and the WebView
				// does not navigate.
				return true;
			}

			// start browser
			if (url.StartsWith("http", System.StringComparison.Ordinal))
			{
				// The ordinal, case-sensitive prefix test matches both http: and https:, so an
				// https URL opens here while an uppercase HTTP prefix falls through to the
				// WebView.
				try
				{
                    webView.Context.StartActivity(new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(url)));
				}
				catch (global::Android.Content.ActivityNotFoundException)
				{ }

				return true;
			}

			return false;
		}
    }
}
