/*
 * Maps competition rankings and archived challenges onto high score list rows. Each row shows the
 * name as title and the total points with thousands separators, followed by a label the caller
 * supplies. The same points text fills both SubTitle and Points.
 */
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class ArchiveEventExtensions
    {
        public static HighScoreListItem ToHighScoreListItem(this CompetitionRanking e, string pointsText)
        {
            return new HighScoreListItem
            {
                Value = 104,
                Title = e.Name,
                SubTitle = string.Format("{0} {1}", e.TotalPoints.ToString("N0"), pointsText),
                Points = string.Format("{0} {1}", e.TotalPoints.ToString("N0"), pointsText),
                RowType = HighScoreRowType.OnlineLiveChallange,
            };
        }
        
        /// <summary>
        /// Unlike the ranking overload, this one copies the challenge Id and tags the row as
        /// LiveChallange instead of OnlineLiveChallange.
        /// </summary>
        public static HighScoreListItem ToHighScoreListItem(this ArchivedChallenge e, string pointsText)
        {
            return new HighScoreListItem
            {
                Value = 104,
                Id = e.Id,
                Title = e.Name,
                SubTitle = string.Format("{0} {1}", e.TotalPoints.ToString("N0"), pointsText),
                Points = string.Format("{0} {1}", e.TotalPoints.ToString("N0"), pointsText),
                RowType = HighScoreRowType.LiveChallange,
            };
        }
    }
}
