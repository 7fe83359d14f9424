/*
 * A friends-list row view model built from a UserConnectionResult. When a connection is given, the
 * constructor fills Title, Subtitle and a 40×40 resized image URL from it; with a null connection
 * it stores only the row type, host and device user manager. Subclasses override the computed
 * Visible and ConnectionStatus getters, and Refresh raises property-changed for both so bound
 * views read them again.
 */
using System.Linq.Expressions;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base
{
	public class FriendsListItemViewModelBase : BaseViewModel, IFriendsListItemViewModel
	{
		#region  Fields

		protected readonly IFriendsViewModelHost viewModelHost;

		readonly IDeviceUserManager deviceUserManager;
		readonly ICountryHandler countryHandler;

		#endregion  Fields

		#region Constructors
		public FriendsListItemViewModelBase(
            IDialogCallbackService dialogService, 
            IAuthenticationContext authenticationContext, 
            UserConnectionResult userConnection, 
            FriendsRowType rowType, 
            ICountryHandler countryHandler, 
            IFriendsViewModelHost viewModelHost, 
            IDeviceUserManager deviceUserManager)
            : base(dialogService, authenticationContext)
		{
			UserConnection = userConnection;
			this.viewModelHost = viewModelHost;
			this.deviceUserManager = deviceUserManager;

			if (userConnection != null)
			{
				// The handler is kept only when a connection is given; with a null connection this
				// field stays null and Title, Subtitle and UserImage are left unset.
				this.countryHandler = countryHandler;
				Title = new Literal("_Identity", userConnection.Name);

				// A suggestion type takes priority and is used as a resource key for a localized
				// subtitle; otherwise the subtitle is the country name, or empty when there is no
				// country code.
				if (userConnection.Suggestiontype.IsNullOrEmpty())
				{
					Subtitle = userConnection.CountryCode.IsNullOrEmpty() ? string.Empty : countryHandler.GetCountryName(userConnection.CountryCode);
				}
				else
				{
					Subtitle = Resources.GetString(userConnection.Suggestiontype);
				}
				UserImage = deviceUserManager.GetImageResizedUrl(userConnection.ImageUrl, 40, 40);
			}

			RowType = rowType;
		}
		#endregion Constructors

		string userImage;

		public string UserImage { 
			// Empty strings are returned as null, so callers only have to test for null.
			get { return userImage.IsNullOrEmpty() ? null : userImage; }
			protected set { userImage = value; }
		}
		string subtitle;


		public string Subtitle {
			get { return subtitle; }
			set { subtitle = value; }
		}

		public FriendsRowType RowType { get; protected set; }

		public virtual bool Visible { get { return true; } }

		public UserConnectionResult UserConnection { get; protected set; }

		public SocialBellNotification Notification { get; protected set; }

        public virtual int ConnectionStatus { get { return -1; } }

		public virtual void Refresh()
		{
			// These getters are computed and raise no change events of their own, so Refresh is
			// the point where bound views are told to read them again.
			RaisePropertyChanged(() => ConnectionStatus);
			RaisePropertyChanged(() => Visible);
		}
	}
}
