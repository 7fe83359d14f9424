/*
 * Wraps a socials service with three in-memory result caches (following, followers and
 * suggestions) and keeps them, plus the cached game stats, in step with each change the user
 * makes. Every public call first runs a freshness check that empties all three caches once the
 * expiration period has passed. Reads then go through a cache, except Search, which always goes
 * straight to the inner service. Each mutating call forwards to the inner service. When the
 * result's StatusCode is 0, it passes the previous and current status to every cache and adjusts
 * the cached Following or Followers count.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Socials
{
    public class SocialsMemoryCachedService : ISocialCacheService, ISocialsService
    {
        readonly IUserConnectionsResultCacheDictionary getFollowingCache;
        readonly IUserConnectionsResultCacheDictionary getFollowersCache;
        readonly IUserConnectionsResultCacheDictionary getSuggestionsCache;
        readonly ISocialsService innerService;
        readonly IAuthenticationContext authenticationContext;
        private readonly IGameStatsService gameStatsService;

        /// <summary>
        /// Starts at default(DateTime), which is earlier than any DateTime.Now, so the first
        /// freshness check clears the caches and sets the first real expiry.
        /// </summary>
        DateTime nextExpirationDate;
        readonly TimeSpan expirationPeriod;

        /// <summary>
        /// Builds the default cache dictionaries, each wrapping the same inner service it fetches
        /// from on a miss.
        /// </summary>
        public SocialsMemoryCachedService(ISocialsService innerService, IAuthenticationContext authenticationContext, IGameStatsService gameStatsService, TimeSpan expirationPeriod)
        {
            this.innerService = innerService;
            this.authenticationContext = authenticationContext;
            this.gameStatsService = gameStatsService;
            this.expirationPeriod = expirationPeriod;
            getFollowingCache = new FollowingResultsDictionaryCache(innerService);
            getFollowersCache = new FollowersResultsDictionaryCache(innerService);
            getSuggestionsCache = new SearchResultsDictionaryCache(innerService);
        }

        /// <summary>
        /// Lets the caller supply the three cache dictionaries directly; nothing here ties them to
        /// innerService.
        /// </summary>
        public SocialsMemoryCachedService(IAuthenticationContext authenticationContext, ISocialsService innerService, IGameStatsService gameStatsService, IUserConnectionsResultCacheDictionary getFollowingsCache, IUserConnectionsResultCacheDictionary getFollowersCache, IUserConnectionsResultCacheDictionary getSuggestionsCache, TimeSpan expirationPeriod)
        {
            this.authenticationContext = authenticationContext;
            this.innerService = innerService;
            getFollowingCache = getFollowingsCache;
            this.getFollowersCache = getFollowersCache;
            this.getSuggestionsCache = getSuggestionsCache;
            this.gameStatsService = gameStatsService;

            this.expirationPeriod = expirationPeriod;
        }



        /// <summary>
        /// The freshness check still runs here, so a search can trigger the periodic clearing even
        /// though its own result is never cached.
        /// </summary>
        public async Task<UserConnectionsResult> Search(string searchText)
        {
            await EnsureCacheFreshnessAsync();
            return await innerService.Search(searchText);
        }

        public async Task<DictionaryUserConnectionsResult> GetFollowers(string userId, string onBehalfOfUserId = null)
        {
            await EnsureCacheFreshnessAsync();
            // onBehalfOfUserId is passed through to the cache, which decides how it affects the
            // lookup.
            return await getFollowersCache.GetData(userId, onBehalfOfUserId);
        }

        public async Task<DictionaryUserConnectionsResult> GetFollowing(string userId, string onBehalfOfUserId = null)
        {
            await EnsureCacheFreshnessAsync();
            return await getFollowingCache.GetData(userId, onBehalfOfUserId);
        }

        public async Task<DictionaryUserConnectionsResult> GetSuggestions()
        {
            await EnsureCacheFreshnessAsync();
            // Suggestions are looked up for the signed-in user, so authenticationContext.User must
            // be set before this is called.
            return await getSuggestionsCache.GetData(authenticationContext.User.Id, null);
        }


        public async Task<ConnectionStatusRequestResult> RequestFollow(string requestedUserId, UserConnectionResult userConnection)
        {
            await EnsureCacheFreshnessAsync();
            var result = await innerService.RequestFollow(requestedUserId, userConnection);

            // Only a StatusCode of 0 updates caches and stats; on any other code the result is
            // still returned and cached data is left as it was.
            if (result.StatusCode == 0)
            {
                // Every cache gets the same status transition, including caches that may hold
                // nothing for this user, and each applies whatever change the transition means for
                // its list.
                getFollowersCache.RequestFollowUpdate(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus, userConnection);
                getFollowingCache.RequestFollowUpdate(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus, userConnection);
                getSuggestionsCache.RequestFollowUpdate(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus, userConnection);

                // The signed-in user's Following count rises only when the request ends in the
                // Follower status; any other resulting status leaves it unchanged.
                if (result.currentStatus == UserConnectionStatus.Follower)
                {
                    // When no stats are cached for the user, the adjustment is skipped.
                    var stats = gameStatsService.GetCachedUserGameStats(authenticationContext.User.Id);
                    if (stats != null)
                    {
                        // For example, a cached Following of 12 becomes 13 and is written back to
                        // the stats cache.
                        stats.Following = stats.Following + 1;
                        gameStatsService.UpdateCachedUserGameStats(authenticationContext.User.Id, stats);
                    }
                }

            }


            return result;
        }

        public async Task<ConnectionStatusRequestResult> Unfollow(string requestedUserId)
        {
            await EnsureCacheFreshnessAsync();
            var result = await innerService.Unfollow(requestedUserId);


            if (result.StatusCode == 0)
            {
                getFollowersCache.UnFollowUpdate(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getFollowingCache.UnFollowUpdate(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getSuggestionsCache.UnFollowUpdate(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);

                // The Following count drops only when the unfollow leaves the status at None.
                if (result.currentStatus == UserConnectionStatus.None)
                {
                    var stats = gameStatsService.GetCachedUserGameStats(authenticationContext.User.Id);
                    if (stats != null)
                    {
                        stats.Following = stats.Following - 1;
                        gameStatsService.UpdateCachedUserGameStats(authenticationContext.User.Id, stats);
                    }
                }
            }



            return result;
        }

        public async Task<ConnectionStatusRequestResult> AcceptFollow(string requestedUserId)
        {
            await EnsureCacheFreshnessAsync();
            var result = await innerService.AcceptFollow(requestedUserId);

            if (result.StatusCode == 0)
            {
                getFollowersCache.AcceptedFollow(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getFollowingCache.AcceptedFollow(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getSuggestionsCache.AcceptedFollow(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);

                // Accepting a request adds to the signed-in user's Followers count, not Following,
                // because the other user becomes their follower.
                if (result.currentStatus == UserConnectionStatus.Follower)
                {
                    var stats = gameStatsService.GetCachedUserGameStats(authenticationContext.User.Id);
                    if (stats != null)
                    {
                        stats.Followers = stats.Followers + 1;
                        gameStatsService.UpdateCachedUserGameStats(authenticationContext.User.Id, stats);
                    }
                }
            }

            return result;
        }

        public async Task<ConnectionStatusRequestResult> DeclineFollow(string requestedUserId)
        {
            await EnsureCacheFreshnessAsync();
            var result = await innerService.DeclineFollow(requestedUserId);

            // Declining changes no cached counts, so only the connection caches are updated.
            if (result.StatusCode == 0)
            {
                getFollowersCache.DeclineFollow(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getFollowingCache.DeclineFollow(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getSuggestionsCache.DeclineFollow(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
            }

            return result;
        }

        public async Task<ConnectionStatusRequestResult> Block(string requestedUserId)
        {
            await EnsureCacheFreshnessAsync();
            var result = await innerService.Block(requestedUserId);

            if (result.StatusCode == 0)
            {
                getFollowersCache.Block(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getFollowingCache.Block(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getSuggestionsCache.Block(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);

                // The previous status is tested because a block that removed an existing Follower
                // must take one off Followers. For example, 7 becomes 6.
                if (result.previousStatus == UserConnectionStatus.Follower)
                {
                    var stats = gameStatsService.GetCachedUserGameStats(authenticationContext.User.Id);
                    if (stats != null)
                    {
                        stats.Followers = stats.Followers - 1;
                        gameStatsService.UpdateCachedUserGameStats(authenticationContext.User.Id, stats);
                    }
                }
            }

            // The blocked user's cached stats are dropped whether or not the block succeeded.
            gameStatsService.ClearCache(requestedUserId);

            return result;
        }

        public async Task<ConnectionStatusRequestResult> UnBlock(string requestedUserId)
        {
            await EnsureCacheFreshnessAsync();
            var result = await innerService.UnBlock(requestedUserId);

            if (result.StatusCode == 0)
            {
                getFollowersCache.UnBlock(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getFollowingCache.UnBlock(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
                getSuggestionsCache.UnBlock(authenticationContext.User.Id, requestedUserId, result.previousStatus, result.currentStatus);
            }

            // As in Block, the other user's cached stats are cleared on every outcome.
            gameStatsService.ClearCache(requestedUserId);

            return result;
        }



        /// <summary>
        /// Creates a cold Task and starts it on the default scheduler, so the expiry check runs on
        /// a thread-pool thread. Callers await it before reading, so a clear finishes before the
        /// cache is queried. For example, with a five-minute period, a call at 10:00 clears the
        /// caches and sets the expiry to 10:05. Later calls before 10:05 reuse cached data, and the
        /// first call after 10:05 clears them again.
        /// </summary>
        Task EnsureCacheFreshnessAsync()
        {
            var task = new Task(() =>
            {
                if (nextExpirationDate < DateTime.Now)
                {
                    ClearCache();
                    nextExpirationDate = DateTime.Now.Add(expirationPeriod);
                }
            });

            task.Start();

            return task;
        }

        /// <summary>
        /// Empties all three caches but does not move nextExpirationDate and does not touch the
        /// game stats cache, so the periodic clearing keeps its existing schedule.
        /// </summary>
        public void ClearCache()
        {
            getFollowersCache.Clear();
            getFollowingCache.Clear();
            getSuggestionsCache.Clear();
        }
    }
}
