/*
 * Declares a suggestion row that adds no behaviour to the ordinary friends row. It only implements
 * the suggestions interface, so code can tell suggestion rows apart by type while they display and
 * act like normal rows.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public class FriendsSuggestionsListItemViewModel : FriendsListItemViewModel, IFriendsSuggestionsListItemViewModel
	{
        /// <summary>
        /// Forwards every argument unchanged to the base row constructor.
        /// </summary>
        public FriendsSuggestionsListItemViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            UserConnectionResult userConnection,
            FriendsRowType rowType,
            ICountryHandler countryHandler,
            IFriendsViewModelHost viewModelHost,
            IDeviceUserManager deviceUserManager)
            : base(dialogService, authenticationContext, userConnection, rowType, countryHandler, viewModelHost, deviceUserManager) {
        }
	}
}
