/*
 * Contract for per-user game statistics: an async fetch by game-center id with an optional event
 * id, async connection-status updates (plain and reciprocated), and synchronous cache read, write
 * and clear.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IGameStatsService
    {
        Task<UserGameStats> GetUserGameStats(string gameCenterId, string eventId = null);
        Task UpdateStatus(string userId, UserConnectionStatus currentStatus, string eventId = null);
        Task UpdateReciprocatedStatus(string userId, UserConnectionStatus currentStatus, string eventId = null);
        void ClearCache(string userId);
        UserGameStats GetCachedUserGameStats(string gameCenterId);
        void UpdateCachedUserGameStats(string gameCenterId, UserGameStats stats);
    }
}
