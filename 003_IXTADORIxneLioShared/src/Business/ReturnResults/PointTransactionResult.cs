using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// Outcome of a point transaction: the transaction, the ratings before and after, and the
    /// achievements it completed.
    /// </summary>
    public class PointTransactionResult : ServiceResult
    {
        public PointsTransaction PointsTransactionResult { get; set; }

        public UserRating OldRating { get; set; }

        public UserRating Rating { get; set; }

        public List<Achievement> Achievements { get; set; }
    }
}
