/*
 * Header row that splits the friends list into sections; it carries only a title and is built with
 * the Header row type and no user connection or country handler.
 */
#region Using

using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

#endregion

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class FriendsListGroupItemViewModel : FriendsListItemViewModelBase
    {
        #region  Constructors
	
        public FriendsListGroupItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Literal title, IFriendsViewModelHost viewModelHost, IDeviceUserManager deviceUserManager) : base(dialogService, authenticationContext, null, FriendsRowType.Header, null, viewModelHost, deviceUserManager)
        {
            Title = title;
        }
        
        #endregion
    }
}
