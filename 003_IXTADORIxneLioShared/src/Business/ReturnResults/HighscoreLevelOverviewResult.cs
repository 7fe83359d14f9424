/*
 * The top score entries of the level overview, returned with the status code of the call.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.CustomApi;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class HighscoreLevelOverviewResult : ServiceResult
    {
        public List<HighscoreLevelTopScore> HighscoreLevelTopScoreList { get; set; }
    }
}
