/*
 * One user's game statistics, returned with a status code.
 */
using IXTADOR.IxneLio.Shared.Business.CustomApi;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class UserGameStatsResult : ServiceResult
    {
        public UserGameStats UserGameStats { get; set; }
    }
}
