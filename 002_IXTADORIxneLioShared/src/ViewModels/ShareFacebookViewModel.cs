/*
 * Supplies what a view needs to start a Facebook login that returns the access token directly
 * ("response_type" set to "token"). It also stores the resulting token and offers a Send command
 * that moves on to ShareGameViewModel. IsUserToken is derived from AccessToken, and SharingUrl
 * defaults to a fixed address.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using Cirrious.MvvmCross.ViewModels;
    using Model;
    using Navigation;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Base;

    [InternetConnectionRequired("NetForShare")]
    [GoogleAnalytics("Share Facebook view")]
    public class ShareFacebookViewModel : BaseViewModel
    {
        /// <summary>
        /// Returned by FacebookClientId and sent as "client_id" in FacebookDictionary.
        /// </summary>
        private const string facebookClientId = "YOUR_FACEBOOK_APP_ID";

        public ShareFacebookViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext)
        {
            SharingUrl = "http://google.com";
        }

        /// <summary>
        /// Each read of this property creates a new Command instance.
        /// </summary>
        public ICommand Send
        {
            get
            {
                return new Command(() =>
                                       {
                                           ShowViewModel<ShareGameViewModel>();
                                           return;
                                       });
            }
        }

        public string FacebookClientId { get { return facebookClientId; }}
        /// <summary>
        /// Only null counts as "no token"; an empty string still makes this true.
        /// </summary>
        public bool IsUserToken { get { return this.AccessToken != null; } }
        public string SharingUrl { get; set; }
        public Dictionary<string, object> FacebookDictionary
        {
            get
            {
                // A new dictionary is built on every read, so a caller that changes the one it
                // gets does not affect later reads.
                var parameters = new Dictionary<string, object>
                    {
                        {"client_id", facebookClientId},
                        {"redirect_uri", "https://www.facebook.com/connect/login_success.html"},
                        {"response_type", "token"},
                        {"display", "touch"},
                        {"scope", "user_about_me,read_stream,publish_stream"},
                    };

                return parameters;
            }
        }

        public string AccessToken { get; set; }
    }
}
