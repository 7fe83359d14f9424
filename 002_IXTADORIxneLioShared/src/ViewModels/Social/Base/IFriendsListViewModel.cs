/*
 * Updates a listed user's status. The user id here is an int, unlike the string ids in
 * ISocialsService.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base
{
    using IXTADOR.IxneLio.Shared.Business;

    public interface IFriendsListViewModel
    {
        void UpdateStatus(
            int userId,
            UserConnectionStatus status,
            UserConnectionStatus reciprocatedSatus);
    }
}
