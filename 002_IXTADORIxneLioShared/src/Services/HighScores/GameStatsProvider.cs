/*
 * Caches per-user game statistics in front of GameStatsService, keyed by user id and an optional
 * event id. GetUserGameStats reads the cache first and calls the service only on a miss, then
 * stores the result for 30 minutes. The status update methods and UpdateCachedUserGameStats change
 * only entries that already exist. Each of them removes and re-adds the entry so its 30-minute
 * expiry restarts. ClearCache removes every key that begins with the user's null-event key, so it
 * also reaches that user's per-event entries. All methods share one cache and the key format built
 * by GetCacheKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.Cache;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class GameStatsProvider : IGameStatsService
    {
        private const string KeyStatistics = "Statistics";
        private readonly IService<GameStatsService> _gameStatsService;
        private readonly ICacheProvider _cache;
        private readonly IAuthenticationContext authenticationContext;

        public GameStatsProvider(GameStatsService gameStatsService, IAuthenticationContext authenticationContext, ICacheProvider cache)
        {
            _gameStatsService = new Service<GameStatsService>(gameStatsService);
            this.authenticationContext = authenticationContext;
            _cache = cache;
        }

        public async Task<UserGameStats> GetUserGameStats(string gameCenterId, string eventId = null)
        {
            var key = GetCacheKey(gameCenterId, eventId);
            var cachedInfo = _cache.Get<string, UserGameStats>(key);

            if (cachedInfo != null)
                return cachedInfo;

            // The current user's id goes along with the requested gameCenterId, or null when
            // nobody is signed in.
            var result = await _gameStatsService.Invoke(s => s.GetUserGameStats(gameCenterId, eventId, authenticationContext.User != null ? authenticationContext.User.Id : null), null, false);

            var info = result != null ? result.UserGameStats : null;

            // The cache is checked again because another call may have filled this key while the
            // service call was awaited. The service's value is returned either way.
            if (!_cache.Keys().Any(k => k == (object)key) && _cache.Get<string, UserGameStats>(key) == null)
                _cache.Add(key, info, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);

            return info;
        }

        public async Task UpdateStatus(string userId, UserConnectionStatus currentStatus, string eventId = null)
        {
            // The cache work runs on a task that is started here and awaited, so the caller
            // resumes only after the entry has been changed.
            var task = new Task(() =>
            {
                var key = GetCacheKey(userId, eventId);
                var cachedStats = _cache.Get<string, UserGameStats>(key);
                if (cachedStats != null)
                {
                    // The cached object is changed in place, then removed and added again so its
                    // expiry restarts 30 minutes from now. Nothing is added when no entry exists.
                    cachedStats.ConnectionStatus = currentStatus;
                    _cache.Remove(key);
                    _cache.Add(key, cachedStats, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
                }
            });
            task.Start();
            await task;
        }

        public async Task UpdateReciprocatedStatus(string userId, UserConnectionStatus currentStatus, string eventId = null)
        {
            // Works like UpdateStatus but sets ReciprocatedStatus instead of ConnectionStatus.
            var task = new Task(() =>
            {
                var key = GetCacheKey(userId, eventId);
                var cachedStats = _cache.Get<string, UserGameStats>(key);
                if (cachedStats != null)
                {
                    cachedStats.ReciprocatedStatus = currentStatus;
                    _cache.Remove(key);
                    _cache.Add(key, cachedStats, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
                }
            });
            task.Start();
            await task;
        }

        public void ClearCache(string userId)
        {
            // For user 42 the prefix is "Statistics-42-", which matches both "Statistics-42-" and
            // the event key "Statistics-42-e1".
            var keys = _cache.Keys().Where(k => k.ToString().StartsWith(GetCacheKey(userId, null)));

            foreach (var key in keys)
            {
                _cache.Remove(key);
            }
        }

        public UserGameStats GetCachedUserGameStats(string gameCenterId)
        {
            var key = GetCacheKey(gameCenterId, null);
            var cachedInfo = _cache.Get<string, UserGameStats>(key);
            return cachedInfo;
        }

        public void UpdateCachedUserGameStats(string gameCenterId, UserGameStats stats)
        {
            var key = GetCacheKey(gameCenterId, null);
            var info = _cache.Get<string, UserGameStats>(key);

            // Only an existing entry is replaced, so stats for a user with no cached entry are not
            // stored.
            if (info == null)
                return;

            _cache.Remove(key);
            _cache.Add(key, stats, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
        }

        private static string GetCacheKey(string userId, string eventId)
        {
            // A null eventId formats as empty text: user 42 with no event gives "Statistics-42-",
            // and with event e1 gives "Statistics-42-e1".
            return string.Format("{0}-{1}-{2}", KeyStatistics, userId, eventId);
        }
    }
}
