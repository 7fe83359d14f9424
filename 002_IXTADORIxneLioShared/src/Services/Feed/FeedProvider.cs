/*
 * Serves four feeds, a Twitter feed and profile and a news feed and profile, through one shared
 * cache in front of two feed services. Each getter follows the same path: it reads its own key
 * from the cache, and only on a null result awaits the matching service call, stores that result
 * with a 30-minute expiry and returns it. A cached entry is returned without calling any service,
 * and a fetched result is returned whether or not it gets stored.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Services.Cache;


namespace IXTADOR.IxneLio.Shared.Services.Feed
{
    public class FeedProvider : IFeedProvider
    {
        #region constants
        /// <summary>
        /// Each getter reads and writes only its own key in the shared cache, so the four keys must
        /// stay distinct, and the value type stored under a key must match the type argument its
        /// getter passes to Get.
        /// </summary>
        private const string NewsFeedCacheKey = "newsFeedCacheKey";
        private const string NewsFeedProfileCacheKey = "newsFeedProfileCacheKey";
        private const string TwitterFeedCacheKey = "twitterFeedCacheKey";
        private const string TwitterFeedProfileCacheKey = "twitterFeedProfileCacheKey";
        #endregion

        #region fields

        private readonly INewsFeedServices _newsFeedServices;
        private readonly ICacheProvider _cache;
        private readonly ITwitterFeedService _twitterFeedService;

        #endregion

        #region ctor

        public FeedProvider(INewsFeedServices newsFeedServices, ITwitterFeedService twitterFeedService, ICacheProvider cache)
        {
            _newsFeedServices = newsFeedServices;
            _cache = cache;
            _twitterFeedService = twitterFeedService;

        }
        #endregion

        #region methods
        public async Task<TwitterResult<TwitterFeed>> GetTwitterFeedAsync()
        {
            TwitterResult<TwitterFeed> twitterFeedResult;
            // The assignment inside the condition keeps the cached value, so a hit skips the
            // service call entirely.
            if ((twitterFeedResult = _cache.Get<string, TwitterResult<TwitterFeed>>(TwitterFeedCacheKey)) == null)
            {
                twitterFeedResult = await _twitterFeedService.GetTwitterFeedAsync();


                // The key is checked again after the await because another call may have filled it
                // in the meantime. In that case the earlier entry is kept and this result is only
                // returned. A key that is listed in Keys but holds null is never overwritten
                // either, so every later call goes back to the service.
                if (!_cache.Keys().Any(k => k == TwitterFeedCacheKey) && _cache.Get<string, TwitterResult<TwitterFeed>>(TwitterFeedCacheKey) == null)
                {
                    // The expiry is 30 minutes from local DateTime.Now, measured from when this
                    // fetch finishes.
                    _cache.Add(TwitterFeedCacheKey, twitterFeedResult, DateTime.Now.AddMinutes(30),
                        CacheItemPriority.Normal);
                }

            }

            return twitterFeedResult;
        }
        public async Task<TwitterProfileResult> GetTwitterFeedProfileAsync()
        {
            TwitterProfileResult twitterFeedProfileResult;

            if ((twitterFeedProfileResult = _cache.Get<string, TwitterProfileResult>(TwitterFeedProfileCacheKey)) == null)
            {
                twitterFeedProfileResult = await _twitterFeedService.GetTwitterFeedProfileAsync();


                if (!_cache.Keys().Any(k => k == TwitterFeedProfileCacheKey) && _cache.Get<string, TwitterProfileResult>(TwitterFeedProfileCacheKey) == null)
                {
                    _cache.Add(TwitterFeedProfileCacheKey, twitterFeedProfileResult, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
                }

            }

            return twitterFeedProfileResult;
        }

        public async Task<TwitterResult<NewsFeed>> GetNewsFeedAsync()
        {
            TwitterResult<NewsFeed> newsFeedResult;
            if ((newsFeedResult = _cache.Get<string, TwitterResult<NewsFeed>>(NewsFeedCacheKey)) == null)
            {
                newsFeedResult = await _newsFeedServices.GetNewsFeedAsync();


                if (!_cache.Keys().Any(k => k == NewsFeedCacheKey) && _cache.Get<string, TwitterResult<NewsFeed>>(NewsFeedCacheKey) == null)
                {
                    _cache.Add(NewsFeedCacheKey, newsFeedResult, DateTime.Now.AddMinutes(30),
                        CacheItemPriority.Normal);
                }

            }

            return newsFeedResult;
        }
        public async Task<TwitterProfileResult> GetNewsFeedProfileAsync()
        {
            TwitterProfileResult newsFeedProfileResult;

            if ((newsFeedProfileResult = _cache.Get<string, TwitterProfileResult>(NewsFeedProfileCacheKey)) == null)
            {
                // The news profile also comes back as TwitterProfileResult but is stored under its
                // own key, so it never replaces the Twitter profile entry.
                newsFeedProfileResult = await _newsFeedServices.GetNewsFeedProfileAsync();


                if (!_cache.Keys().Any(k => k == NewsFeedProfileCacheKey) && _cache.Get<string, TwitterProfileResult>(NewsFeedProfileCacheKey) == null)
                {
                    _cache.Add(NewsFeedProfileCacheKey, newsFeedProfileResult, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
                }

            }

            return newsFeedProfileResult;
        }
        #endregion
    }
}
