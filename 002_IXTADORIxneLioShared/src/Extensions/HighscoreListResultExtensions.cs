using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class HighscoreListResultExtensions
    {
        /// <summary>
        /// The players of the list ordered by name.
        /// </summary>
        public static IEnumerable<HighscoreUser> HighScoreOrderedByName(this HighscoreListResult result)
        {
            return result.HighscoreList.OrderBy(u => u.Name);
        }
    }
}
