namespace IXTADOR.IxneLio.Shared.Model
{
    /// <summary>
    /// Represents competitions on the page Highscores 
    /// </summary>
    public enum CompetitionEnum
    {
        /// <summary>
        /// Values start at 101 and are not indexes. The online challenge uses 200.
        /// </summary>
        Beginner = 101,
        Intermediate = 102,
        Advanced = 103,
        Expert = 104,
        OnlineLiveChallenge = 200,
        No = 1,
        Simultaneous = 2,
        UserCompetition = 3,
        MentorSimul = 4
    }
}
