/*
 * Contract for async high-score list items: the full list, optionally with an integer image-resize
 * matrix, or the players for one level.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IHighScoresService
    {
        Task<IList<HighScoreListItem>> GetHighScoreItems();
        Task<IList<HighScoreListItem>> GetHighScoreItems(int[] imageResizeMatrix);
        Task<IList<HighScoreListItem>> GetHighScorePlayersItems(int level);
    }
}
