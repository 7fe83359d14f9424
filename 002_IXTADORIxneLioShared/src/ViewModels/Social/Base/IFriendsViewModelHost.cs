/*
 * Hosts friend list actions. It offers a shared progress indicator, async follow, unfollow,
 * accept, decline and unblock actions on a list item, and a full view refresh.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base
{
    using System.Threading.Tasks;

    public interface IFriendsViewModelHost
    {
        IProgressIndicator Progress { get; }

        Task RequestFollow(IFriendsListItemViewModel item);

        Task Unfollow(IFriendsListItemViewModel item);

        Task AcceptFollow(IFriendsListItemViewModel item);

        Task DeclineFollow(IFriendsListItemViewModel item);

        Task UnBlock(IFriendsListItemViewModel item);

        Task RefreshViews();
    }
}
