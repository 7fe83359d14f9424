namespace IXTADOR.IxneLio.Shared.Business
{
    public enum UserConnectionStatus
    {
        /// <summary>
        /// Values are explicit and skip 2, so stored or sent numbers must keep these exact values;
        /// Undefined is -1, not 0.
        /// </summary>
        Undefined = -1,
        Unfollowed = 0,
        PendingApproval = 1,
        Followed = 3,
        Blocked = 4,

        // Names the shared app uses for the statuses above
        None = Unfollowed,
        NotConnected = Unfollowed,
        NotFollowing = Unfollowed,
        Pending = PendingApproval,
        PrivateRequested = PendingApproval,
        Requested = Followed,
        Following = Followed,
        Follower = Followed,
        Accepted = Followed,
        Active = Followed,
        UserBlocked = Blocked,

        // A name the shared app tells apart from PendingApproval; the server sends no such status
        RequestedByPlayer = 5
    }
}
