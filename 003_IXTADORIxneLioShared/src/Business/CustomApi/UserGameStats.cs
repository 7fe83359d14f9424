/*
 * Carried by UserGameStatsResult as the statistics of one user.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    /// <summary>
    /// Game statistics of one user, with the connection between that user and the caller.
    /// </summary>
    public class UserGameStats
    {
        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public bool Private { get; set; }

        /// <summary>
        /// Each game count is a separate field as received; none is worked out from the others
        /// here.
        /// </summary>
        public int GamesPlayed { get; set; }

        public int GamesWon { get; set; }

        public int GamesLost { get; set; }

        public int GamesDraw { get; set; }

        public int TotalPoints { get; set; }

        public int Rating { get; set; }

        /// <summary>
        /// Following and Followers are counts, unlike the two UserConnectionStatus fields below.
        /// </summary>
        public int Following { get; set; }

        public int Followers { get; set; }

        public UserConnectionStatus ConnectionStatus { get; set; }

        public UserConnectionStatus ReciprocatedStatus { get; set; }

        /// <summary>
        /// Both lists stay null unless set, since no initializer gives them an empty list.
        /// </summary>
        public List<CompetitionRanking> CompetitionCategories { get; set; }

        public List<ArchivedChallenge> ArchivedChallenges { get; set; }
    }
}
