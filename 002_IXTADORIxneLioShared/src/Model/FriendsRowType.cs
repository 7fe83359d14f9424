/*
 * Row kinds for the friends list; Friend is an alias of Default (0).
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    public enum FriendsRowType
    {
        Header = 1,
        Default = 0,
        PendingApproval = 2,
        Friend = Default,
        FollowTitle = 3,
    }
}
