/*
 * A list of highscore users, returned with the call's status code.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.CustomApi;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class HighscoreListResult : ServiceResult
    {
        public List<HighscoreUser> HighscoreList { get; set; }
    }
}
