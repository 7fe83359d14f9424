/*
 * Builds the flat, header-separated row lists for high score screens from server high score data,
 * caching each fetched list for 30 minutes. One path turns a single level's player ranking into a
 * header plus ranked rows. The other turns the per-level overview into sections for joined live
 * events, difficulty challenges and numbered levels. Both share the cache, the wrapped high score
 * service, the challenge provider and the lazily resolved localized strings. Both finish their
 * rows through the protected helpers, which set row type, title and formatted points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.Cache;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.Business2;
namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class HighScoresProvider : IHighScoresService
    {
        /// <summary>
        /// Cache keys join this prefix with a dash to either a level number or KeyAll, e.g.
        /// "HighScore-7" or "HighScore-all_scores".
        /// </summary>
        private const string KeyHighScore = "HighScore";
        private const string KeyAll = "all_scores";

        private readonly Service<HighScoreService> _highscoreService;

        private readonly ICacheProvider _cache;
        private readonly IDeviceUserManager deviceUserManager;
        private readonly IOnlineChallengeProvider _onlineChallengeProvider;
        private IResourceHandler _resources;
        protected IResourceHandler Resources
        {
            // Resolved from the Mvx container on first access and reused afterwards, so the
            // constructor does not need a resource handler.
            get { return _resources ?? (_resources = Mvx.Resolve<IResourceHandler>()); }
        }

        public HighScoresProvider(HighScoreService highscoreService, IOnlineChallengeProvider onlineChallengeProvider, ICacheProvider cache, IDeviceUserManager deviceUserManager)
        {
            _highscoreService = new Service<HighScoreService>(highscoreService);

            _onlineChallengeProvider = onlineChallengeProvider;
            _cache = cache;
            this.deviceUserManager = deviceUserManager;
        }

        public async Task<IList<HighScoreListItem>> GetHighScorePlayersItems(int level)
        {
            // Levels above 200 keep OnlineLiveChallenge; levels up to 200 are parsed as the enum's
            // numeric value, e.g. level 50 becomes (CompetitionEnum)50 whether or not a named
            // member has that value.
            var competitionEnum = CompetitionEnum.OnlineLiveChallenge;

            if (level <= 200)
            {
                competitionEnum = (CompetitionEnum)Enum.Parse(typeof (CompetitionEnum), level.ToString());
            }

            // Null when the user has joined no active live challenge whose event category equals
            // the level; that null changes both the request size and the header chosen below.
            var userChallange = _onlineChallengeProvider.CurrentChallenge.JoinedActiveLiveChallanges.FirstOrDefault(c => c.Event.EventCategory.Equals(level));

            var key = string.Format("{0}-{1}", KeyHighScore, level);

            // A null result is treated as a cache miss and triggers a fetch.
            var topPlayers = _cache.Get<string, IEnumerable<HighscoreUser>>(key);

            if (topPlayers == null)
            {
                // Only an online live challenge the user has joined passes its event's list size;
                // every other case requests with 0 as the third argument.
                var highscoreListResult = await _highscoreService.Invoke(s => competitionEnum == CompetitionEnum.OnlineLiveChallenge && userChallange != null ? s.GetHighscoreListAsync(level, 0, userChallange.Event.HighScoreListSize) : s.GetHighscoreListAsync(level, 0, 0));

                topPlayers = highscoreListResult.HighscoreList;

                if (competitionEnum == CompetitionEnum.OnlineLiveChallenge)
                {
                    // order the highscore by name
                    topPlayers = highscoreListResult.HighScoreOrderedByName();
                }
                // Checks again that no entry exists before adding, so a value cached by another
                // call during the await is not replaced; entries expire 30 minutes after being
                // added.
                if (!_cache.Keys().Any(k => k == key) && _cache.Get<string, IEnumerable<HighscoreUser>>(key) == null)
                    _cache.Add(key, topPlayers, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
            }


            var items = new List<HighScoreListItem>();

            // Header choice: a joined live challenge gets the live-events header with its list
            // size; otherwise level 150 or 250 gets TopChallengers, and level 40 gets TopPlayers
            // with its age.
            if (competitionEnum == CompetitionEnum.OnlineLiveChallenge && userChallange != null)
            {
                items.Add(GetHeader(string.Format(Resources.GetString("LiveEventsTopAlpha"), userChallange.Event.HighScoreListSize)));
            }
            else if (level >= 101)
            {
                items.Add(GetHeader(Resources.GetString("TopChallengers")));
            }
            else
            {
                // Levels below 101 are shown as a Rallara age taken from the level in years.
                var rallaraAge = RallaraAge.FromYears(level);
                items.Add(GetHeader(string.Format(Resources.GetString("TopPlayers"), rallaraAge.ToDisplayString())));
            }


            // Points get N0 group separators and thumbnails are requested at 40x40; the Select is
            // deferred, so items are only built when RebuildToPlayersItems materializes the
            // filtered sequence.
            var itemsRebuild = topPlayers.Select(x => new HighScoreListItem(
                x.Id,
                x.Level,
                x.Name,
                x.Username,
                x.Points.ToString("N0"),
                GetCloudinaryResizedImageUrl(x.ImageUrl, 40, 40),
                x.ImageUrl,
                0,
                x.CountryCode));

            // players    
            items.AddRange(RebuildToPlayersItems(itemsRebuild.Where(h => h.Value < 100),
                "CurrentChampion",
                "PointsShort",
                competitionEnum));


            // The result is the single header followed by the ranked player rows.
            return items;

        }

        public async Task<IList<HighScoreListItem>> GetHighScoreItems()
        {
            // Delegates to the overload with a two-element array of zeros.
            return await GetHighScoreItems(new int[2]);
        }

        public async Task<IList<HighScoreListItem>> GetHighScoreItems(int[] imageResizeMatrix)
        {
            var key = string.Format("{0}-{1}", KeyHighScore, KeyAll);

            // A null result is treated as a cache miss and triggers a fetch of the overview list.
            var topChallangers = _cache.Get<string, IEnumerable<HighscoreLevelTopScore>>(key);

            if (topChallangers == null)
            {
                var highscoreLevelOverviewResult = await _highscoreService.Invoke(s => s.GetHighscoreLevelOverviewListAsync());

                topChallangers = highscoreLevelOverviewResult.HighscoreLevelTopScoreList;

                 // Checks again that no entry exists before adding, so a list cached during the
                 // await is kept; entries expire after 30 minutes.
                 if (!_cache.Keys().Any(k => k == key) && _cache.Get<string, IEnumerable<HighscoreLevelTopScore>>(key) == null)
                    _cache.Add(key, topChallangers, DateTime.Now.AddMinutes(30), CacheItemPriority.Normal);
            }

            // Deferred: each later Where, Any or foreach over itemsRebuild rebuilds fresh items
            // from topChallangers, so rows changed in one section are separate objects from those
            // read in another.
            var itemsRebuild = topChallangers.Select(x => new HighScoreListItem(
                    x.UserId,
                    x.Level,
                    "",
                    x.Name,
                    x.Point.ToString("N0"),
                    GetCloudinaryResizedImageUrl(x.ImageUrl, 40, 40),
                    x.ImageUrl,
                    x.Point,
                    null));

            var onlineChallangeScores = new List<HighScoreListItem>();

            // online challange score
            var onlineChallangeScoresQuery = itemsRebuild.Where(h => h.Value >= 200);
            // Rows with Value 200 or above are matched to joined live challenges by event
            // category; unmatched rows are left out of the result.
            if (onlineChallangeScoresQuery != null && onlineChallangeScoresQuery.Any())
            {
                // find and bind event
                var isQualified = false;
                foreach (var onlineChallangeScore in onlineChallangeScoresQuery)
                {
                    var userChallange = _onlineChallengeProvider.CurrentChallenge.JoinedActiveLiveChallanges.FirstOrDefault(c => c.Event.EventCategory.Equals(onlineChallangeScore.Value));
                    if (userChallange != null)
                    {
                        isQualified = true;
                        onlineChallangeScore.RowType = HighScoreRowType.ListOnlineChallange;
                        onlineChallangeScore.Title = userChallange.Event.Name;
                        onlineChallangeScores.Add(onlineChallangeScore);
                    }
                }
                // label header
                if (isQualified)
                {
                    // Inserted at index 0 only when at least one event matched, so the whole
                    // live-events section is omitted otherwise.
                    var labelHeader = new HighScoreListItem("", 104, Resources.GetString("LiveEvents"), "", "", "", "", 0, "")
                        {
                            RowType = HighScoreRowType.Header
                        };

                    onlineChallangeScores.Insert(0, labelHeader);
                }
            }

            // The TopChallengers header is always added, even when no difficulty rows follow it.
            onlineChallangeScores.Add(GetHeader(Resources.GetString("TopChallengers")));


            // level

            var rallaraScores = itemsRebuild.Where(h => h.Value >= 101 && h.Value < 200);
            foreach (var rallaraScore in rallaraScores)
            {
                var difficulty = "";
                // Values 101 to 104 choose DifficultyExplained0 to 3; any other value from 105 to
                // 199 falls back to DifficultyExplained0.
                switch (rallaraScore.Value)
                {
                    case 101: difficulty = Resources.GetString("DifficultyExplained0"); break;
                    case 102: difficulty = Resources.GetString("DifficultyExplained1"); break;
                    case 103: difficulty = Resources.GetString("DifficultyExplained2"); break;
                    case 104: difficulty = Resources.GetString("DifficultyExplained3"); break;
                    default: difficulty = Resources.GetString("DifficultyExplained0"); break;
                }
                // Wraps the N0-formatted points string in the localized Champion format.
                rallaraScore.Points = string.Format(Resources.GetString("Champion"), rallaraScore.Points);
                rallaraScore.RowType = HighScoreRowType.LiveChallange;
                rallaraScore.Title = difficulty;
                onlineChallangeScores.Add(rallaraScore);
            }

            onlineChallangeScores.Add(GetHeader(Resources.GetString("TopAgainstRallara")));

            // Values below 100 become the per-level rows under the "TopAgainstRallara" header,
            // titled with the level number.
            onlineChallangeScores.AddRange(RebuildItems(itemsRebuild.Where(h => h.Value < 100),
                "RallaraLevel",
                "Champion"));

            // Order: optional live-events header and events, TopChallengers header and difficulty
            // rows, then TopAgainstRallara header and level rows.
            return onlineChallangeScores;
        }

        /// <summary>
        /// Mutates each item in place and returns them in input order; title and subTitle are
        /// resource keys whose strings receive the item's Value and Points as {0}.
        /// </summary>
        protected IList<HighScoreListItem> RebuildItems(IEnumerable<HighScoreListItem> items, string title, string subTitle)
        {
            var tempItems = new List<HighScoreListItem>();
            foreach (var x in items)
            {
                x.RowType = HighScoreRowType.RallaraAge;
                x.Title = string.Format(Resources.GetString(title), x.Value);
                x.Points = string.Format(Resources.GetString(subTitle), x.Points);
                tempItems.Add(x);
            }

            return tempItems;
        }

        protected IList<HighScoreListItem> RebuildToPlayersItems(IEnumerable<HighScoreListItem> items, string title, string subTitle, CompetitionEnum competitionEnum)
        {
            var tempItems = new List<HighScoreListItem>();
            // Materializes the sequence once, reusing it when it is already an array, so the
            // mutations below stay on the returned objects instead of being lost to a re-run
            // deferred query.
            var itemsArray = items as HighScoreListItem[] ?? items.ToArray();

            for (int i = 0; i < itemsArray.Count(); i++)
            {
                var x = itemsArray.ToList()[i];

                // Appends the localized unit after the points, separated by a space.
                x.Points = string.Format("{0} {1}", x.Points, Resources.GetString(subTitle));
                // Value is overwritten with the 1-based rank in list order, e.g. the third row
                // gets 3, replacing the value the caller filtered on.
                x.Value = (i + 1);

                if (competitionEnum == CompetitionEnum.OnlineLiveChallenge)
                {
                    x.RowType = HighScoreRowType.OnlineLiveChallange;
                }
                else
                {
                    // Outside online live challenges only the first row is Champion and gets a
                    // 55x55 image from ScoreRawImg; the rest become OtherChampions.
                    x.RowType = (i == 0 ? HighScoreRowType.Champion : HighScoreRowType.OtherChampions);
                    if (x.RowType == HighScoreRowType.Champion)
                    {
                        x.ScoreImg = deviceUserManager.GetImageResizedUrl(x.ScoreRawImg, 55, 55);
                    }
                }

                tempItems.Add(x);
            }
            return tempItems;
        }

        protected HighScoreListItem GetHeader(string title)
        {
            // Header rows carry only a row type and title, with no player data.
            var header = new HighScoreListItem
                {
                    RowType = HighScoreRowType.Header,
                    Title = title
                };
            return header;
        }

        protected string GetCloudinaryResizedImageUrl(string imageUrlRaw, int width, int height)
        {
            // Returns the raw URL unchanged when either size is zero or the URL is null or empty,
            // e.g. (url, 0, 40) gives url back; otherwise the device user manager builds the
            // resized URL.
            if (width == 0 || height == 0 || imageUrlRaw.IsNullOrEmpty())
                return imageUrlRaw;

            return deviceUserManager.GetImageResizedUrl(imageUrlRaw, width, height);

        }
    }
}
