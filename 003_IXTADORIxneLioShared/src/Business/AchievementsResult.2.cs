/*
 * Holds a user's nickname together with their medals as achievement detail entries.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class AchievementsResult
    {
        public string Nickname { get; set; }

        public IEnumerable<AchievementsResultDetail> Medals { get; set; }
    }
}
