/*
 * Default 0, then Invite, Followers, Following and Platform as 1 to 4.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public enum FriendsViewType
    {
        Default, Invite, Followers, Following, Platform
    }
}
