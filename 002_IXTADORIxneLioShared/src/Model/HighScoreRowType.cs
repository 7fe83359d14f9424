namespace IXTADOR.IxneLio.Shared.Model
{
    /// <summary>
    /// The numbers pick the row template, so existing values must not change.
    /// </summary>
    public enum HighScoreRowType
    {
        Header = 0,
        LiveChallange = 1,
        RallaraAge = 2,
        Champion = 3,
        Player = 4,
        Statistics = 5,
        OnlineLiveChallange = 6,
        ListOnlineChallange = 7,
    }
}
