/*
 * Shows the compose screen for posting a shared game link to Facebook or Twitter. The constructor
 * sets defaults, which include the configured game link and an editable post. Init then overwrites
 * them from ShareViewModelParameters and parses the service type from its name. The title is
 * computed again once the service type is known. The add-account alert reports through
 * ShouldAddAccount: a yes raises AddAccountEvent, and a no navigates back.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Every field is a string so the parameters can be passed through navigation.
    /// ServiceTypeString must be an enum member name.
    /// </summary>
    public class ShareViewModelParameters
    {
        public string ShareUrl { get; set; }

        public string CapturedImage { get; set; }

        public string ServiceTypeString { get; set; }

        public string PostMessage { get; set; }
    }

    [GoogleAnalytics("Share view")]
    [InternetConnectionRequired("NetForShare")]
    public class ShareViewModel : BaseViewModel
    {
        private readonly IAuthenticationContext _authenticationContext;
        private string _capturedImage;
        private string _sharingUrl;


        /// <summary>
        /// A public field rather than an event; it is invoked with a null sender when the user
        /// agrees to add an account.
        /// </summary>
        public EventHandler AddAccountEvent;

        private string _accountName;

        public enum ShareServiceType { Facebook, Twitter };

        public ShareServiceType ServiceType { get; private set; }

        private string _postMessage;

        private bool _canEdit;

        #region Constructors
        public ShareViewModel(IAuthenticationContext authenticationContext,
            IDialogCallbackService dialogService)
            : base(dialogService, authenticationContext)
        {
            AccountName = "Add account...";
            // Used only when Init returns early or is never called; otherwise it is replaced by
            // the passed link.
            SharingUrl = BusinessConfiguration.FromSharedEmbeddedResource().SharingGameLink;
            CanEdit = true;
            _authenticationContext = authenticationContext;
            // Confirmation results from the account alert are routed here, and ShowAccountMessage
            // routes them the same way.
            RegisterCallback<bool>(r => ShouldAddAccount(r));
            // ServiceType still holds its default here, Facebook as the first member, so the title
            // is the "Share" resource until Init recomputes it.
            string title = ServiceType == ShareServiceType.Twitter ? "Tweet" : Resources.GetString("Share");
            Title = new Literal(title);

        }

        public void Init(ShareViewModelParameters parameters)
        {
            // A null or empty service name keeps every constructor default, including the Facebook
            // service type.
            if (string.IsNullOrEmpty(parameters.ServiceTypeString))
                return;
            SharingUrl = parameters.ShareUrl;
            CapturedImage = parameters.CapturedImage;
            PostMessage = parameters.PostMessage;

            if (parameters.ServiceTypeString != null)
            {
                // Enum.Parse matches names case-sensitively and throws ArgumentException for
                // anything other than "Facebook" or "Twitter".
                ServiceType = (ShareServiceType)Enum.Parse(typeof(ShareServiceType), parameters.ServiceTypeString);
                Title = new Literal(ServiceType == ShareServiceType.Twitter ? "Tweet" : Resources.GetString("Share"));
            }
        }

        #endregion

        #region Share properties
        public string CapturedImage
        {
            get { return _capturedImage; }
            set
            {
                _capturedImage = value;
                RaisePropertyChanged(() => CapturedImage);
            }
        }

        public string SharingUrl
        {
            get { return _sharingUrl; }
            set
            {
                _sharingUrl = value;
                RaisePropertyChanged(() => SharingUrl);
            }
        }
        #endregion


        #region Account Info

        public void ShowAccountMessage(string message)
        {
            // The bundle passes the message and asks the alert to show a cancel button. The
            // boolean answer goes to ShouldAddAccount.
            ShowDialog<AlertViewModel, bool>(
                r => ShouldAddAccount(r),
                new MvxBundle(new Dictionary<string, string> { { "message", message }, { "showCancel", "true" } })
                );
        }

        private void ShouldAddAccount(bool result)
        {
            // With no subscribers to AddAccountEvent, a confirmation does nothing, while a refusal
            // always navigates back.
            if (result)
            {
                if (AddAccountEvent != null)
                {
                    AddAccountEvent(null, EventArgs.Empty);
                }
            }
            else
            {
                GoBack.Execute(null);
            }
        }

        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; RaisePropertyChanged(() => AccountName); }
        }

        /// <summary>
        /// A fixed label, separate from AccountName, which can be changed.
        /// </summary>
        public string AddAccountTitle
        {
            get { return "Add Account..."; }
        }

        public string PostMessage 
        {
            get { return _postMessage; }
            set { _postMessage = value; RaisePropertyChanged(() => PostMessage); }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
            set { _canEdit = value; RaisePropertyChanged(() => CanEdit);}
        }

        public string AddAccountMessage
        {
            get
            {
                // Any service type other than Facebook gets the Twitter message.
                if (ServiceType == ShareServiceType.Facebook)
                {
                    return "There are no configured Facebook accounts.\n Would you like to add one?";

                }
                else
                {
                    return "There are no configured Twitter accounts.\n Would you like to add one?";
                }
            }
        }
        #endregion

    }
}
