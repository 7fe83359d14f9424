/*
 * One row in a friends list. It exposes the connection, a bell notification, an int connection
 * status and a subtitle, and Refresh updates it.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base
{
    using IXTADOR.IxneLio.Shared.Business;

    public interface IFriendsListItemViewModel
    {
        UserConnectionResult UserConnection { get; }

        SocialBellNotification Notification { get; }

        int ConnectionStatus { get; }

        string Subtitle { get; }

        void Refresh();
    }
}
