/*
 * Returns a user's achievements; user id and language are optional and are null when omitted.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IAchievementsService
    {
        Task<AchievementsResult> GetAchievements(string userId = null, string language = null);
    }
}
