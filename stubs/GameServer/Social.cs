// Stands in for the game's server: players' connections (follow, pending, blocked), their
// notifications and badge count, the news and Twitter feeds, and shared games.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// Body of api/userconnections/statuschangerequest. Statuses are the client's numbers:
    /// 0 unfollowed, 1 pending approval, 3 followed, 4 blocked.
    /// </summary>
    public class StatusChangeBody
    {
        public string UserId { get; set; }

        public string RequestedUserId { get; set; }

        public int RequestedStatus { get; set; }

        public bool IsResponse { get; set; }
    }

    public class UserIdBody
    {
        public string UserId { get; set; }
    }

    public class ShareGameBody
    {
        public string SinglePlayerMatchId { get; set; }
    }

    /// <summary>
    /// One notification of a player (To) about another (From).
    /// </summary>
    public class NotificationRecord
    {
        public string ToUserId { get; set; }

        public string FromUserId { get; set; }

        public int Type { get; set; }

        public DateTime UpdatedAt { get; set; }
    }

    public class FeedItem
    {
        public string Id { get; set; }

        public string TwitterId { get; set; }

        public string TwitterStrId { get; set; }

        public string Author { get; set; }

        public string Text { get; set; }

        public string Media { get; set; }

        public string Date { get; set; }
    }

    /// <summary>
    /// What the social routes keep beside the store.
    /// </summary>
    public class SocialData
    {
        /// <summary>
        /// The status of the first player towards the second, by (from, to); missing is 0.
        /// </summary>
        public readonly Dictionary<(string From, string To), int> Connections = new Dictionary<(string From, string To), int>();

        public readonly List<NotificationRecord> Notifications = new List<NotificationRecord>();

        public readonly List<FeedItem> NewsFeed = new List<FeedItem>();

        public readonly List<FeedItem> TwitterFeed = new List<FeedItem>();

        /// <summary>
        /// Shared games: the match id and the player who shared it.
        /// </summary>
        public readonly Dictionary<string, string> SharedGames = new Dictionary<string, string>();
    }

    public static class Social
    {
        public const int Unfollowed = 0, PendingApproval = 1, Followed = 3, Blocked = 4;

        public const int GeneralNotification = 0, FollowerNotification = 1, PendingRequestNotification = 2;

        public const int MaxSuggestions = 10;

        /// <summary>
        /// The date of a feed item as the client reads it (Twitter's form).
        /// </summary>
        public const string FeedDateFormat = "ddd MMM dd HH:mm:ss zzzz yyyy";

        public const string NewsProfileImageId = "newsfeed-profile", TwitterProfileImageId = "twitterfeed-profile";

        static readonly ConditionalWeakTable<Store, SocialData> Data = new ConditionalWeakTable<Store, SocialData>();

        /// <summary>
        /// A blank 1x1 PNG, the profile image of both feeds.
        /// </summary>
        static readonly byte[] ProfileImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        public static void Map(WebApplication app, Store store)
        {
            var data = Data.GetValue(store, s => new SocialData());
            Seed(store, data);

            app.MapGet("/api/userconnections/find", (HttpContext context) => Find(context, store, data));
            app.MapPost("/api/userconnections/followers", Http.Handler(context => Followers(context, store, data)));
            app.MapPost("/api/userconnections/following", Http.Handler(context => Following(context, store, data)));
            app.MapGet("/api/userconnections/suggestions", (HttpContext context) => Suggestions(context, store, data));
            app.MapPost("/api/userconnections/statuschangerequest", Http.Handler(context => StatusChange(context, store, data)));
            app.MapGet("/api/usernotifications/badgeCount", (HttpContext context) => BadgeCount(context, store, data));
            app.MapGet("/api/usernotifications/usernotifications", (HttpContext context) => UserNotifications(context, store, data));
            app.MapGet("/api/newsfeed", () => Http.Ok(new { twitterFeed = Feed(store, data.NewsFeed) }));
            app.MapGet("/api/newsfeed/profileimage", (HttpContext context) => Http.Ok(new { twitterProfileUrl = ImageUrl(context, NewsProfileImageId) }));
            app.MapGet("/api/twitterfeed", () => Http.Ok(new { twitterFeed = Feed(store, data.TwitterFeed) }));
            app.MapGet("/api/twitterfeed/profileimage", (HttpContext context) => Http.Ok(new { twitterProfileUrl = ImageUrl(context, TwitterProfileImageId) }));
            app.MapPost("/api/sharegame", Http.Handler(context => ShareGame(context, store, data)));
        }

        /// <summary>
        /// The feeds' placeholder items and profile images, kept in memory from the start.
        /// </summary>
        static void Seed(Store store, SocialData data)
        {
            var start = DateTime.UtcNow;

            for (int i = 1; i <= 3; i++)
            {
                var date = new DateTimeOffset(start.AddDays(-i)).ToString(FeedDateFormat, CultureInfo.InvariantCulture);
                // The newer the item, the higher its id, as the feed is ordered by id.
                data.NewsFeed.Add(new FeedItem { Id = "news-" + i, TwitterId = (1000 - i).ToString(), TwitterStrId = (1000 - i).ToString(), Author = "IxneLio", Text = "News item " + i, Media = "", Date = date });
                data.TwitterFeed.Add(new FeedItem { Id = "tweet-" + i, TwitterId = (2000 - i).ToString(), TwitterStrId = (2000 - i).ToString(), Author = "IxneLio", Text = "Tweet " + i, Media = "", Date = date });
            }

            lock (store.Sync)
            {
                foreach (var id in new[] { NewsProfileImageId, TwitterProfileImageId })
                    store.Images[id] = new StoredImage { Id = id, ContentType = "image/png", Bytes = ProfileImage };
            }
        }

        static List<FeedItem> Feed(Store store, List<FeedItem> items)
        {
            lock (store.Sync)
                return items.OrderByDescending(i => i.TwitterStrId, StringComparer.Ordinal).Take(50).ToList();
        }

        static string ImageUrl(HttpContext context, string imageId)
        {
            return $"{context.Request.Scheme}://{context.Request.Host}/images/{imageId}.png";
        }

        /// <summary>
        /// The status of one player towards another (0 when they are not connected). Call inside
        /// the store lock.
        /// </summary>
        public static int Status(Store store, string fromUserId, string toUserId)
        {
            var data = Data.GetValue(store, s => new SocialData());
            return fromUserId != null && toUserId != null && data.Connections.TryGetValue((fromUserId, toUserId), out var status) ? status : Unfollowed;
        }

        /// <summary>
        /// The ids of the players who follow the player. Call inside the store lock.
        /// </summary>
        public static List<string> FollowerIds(Store store, string userId)
        {
            var data = Data.GetValue(store, s => new SocialData());
            return data.Connections.Where(c => c.Key.To == userId && c.Value == Followed).Select(c => c.Key.From).ToList();
        }

        /// <summary>
        /// The ids of the players the player follows. Call inside the store lock.
        /// </summary>
        public static List<string> FollowingIds(Store store, string userId)
        {
            var data = Data.GetValue(store, s => new SocialData());
            return data.Connections.Where(c => c.Key.From == userId && c.Value == Followed).Select(c => c.Key.To).ToList();
        }

        /// <summary>
        /// A player as a connection row, with the statuses seen from the caller.
        /// </summary>
        static object Connection(Store store, UserRecord caller, UserRecord user)
        {
            return new
            {
                id = user.Id,
                name = user.Name,
                imageUrl = user.ImageUrl,
                points = HighScores.PlayedGames(store).Where(g => g.UserId == user.Id).Sum(g => g.Points),
                countryCode = user.CountryCode,
                suggestiontype = "",
                status = Status(store, caller.Id, user.Id),
                reciprocatedStatus = Status(store, user.Id, caller.Id)
            };
        }

        static List<object> Rows(Store store, UserRecord caller, IEnumerable<string> userIds)
        {
            return userIds.Distinct().Where(store.Users.ContainsKey).Select(id => store.Users[id])
                .OrderBy(u => u.Name, StringComparer.OrdinalIgnoreCase)
                .Select(u => Connection(store, caller, u)).ToList();
        }

        /// <summary>
        /// ?searchText=: the other players whose nickname contains the text.
        /// </summary>
        static IResult Find(HttpContext context, Store store, SocialData data)
        {
            var text = Http.Trimmed(context.Request.Query["searchText"]);

            if (text == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var found = store.Users.Values.Where(u => u != caller && u.Name != null && u.Name.Contains(text, StringComparison.OrdinalIgnoreCase)).Select(u => u.Id);

                return Http.Ok(new { pendingApproval = new List<object>(), userSuggestions = new List<object>(), userConnections = Rows(store, caller, found) });
            }
        }

        /// <summary>
        /// {UserId}: the players who follow that player (the caller's without one); the caller's
        /// own list also holds the requests waiting for approval.
        /// </summary>
        static async Task<IResult> Followers(HttpContext context, Store store, SocialData data)
        {
            var body = await Http.ReadAsync<UserIdBody>(context.Request);

            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var userId = Http.Trimmed(body?.UserId) ?? caller.Id;
                if (!store.Users.ContainsKey(userId))
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                var pending = userId == caller.Id ? data.Connections.Where(c => c.Key.To == userId && c.Value == PendingApproval).Select(c => c.Key.From) : Enumerable.Empty<string>();

                return Http.Ok(new { pendingApproval = Rows(store, caller, pending), userSuggestions = new List<object>(), userConnections = Rows(store, caller, FollowerIds(store, userId)) });
            }
        }

        /// <summary>
        /// {UserId}: the players that player follows (the caller's without one); the caller's own
        /// list also holds the requests sent and the suggestions.
        /// </summary>
        static async Task<IResult> Following(HttpContext context, Store store, SocialData data)
        {
            var body = await Http.ReadAsync<UserIdBody>(context.Request);

            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var userId = Http.Trimmed(body?.UserId) ?? caller.Id;
                if (!store.Users.ContainsKey(userId))
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                var own = userId == caller.Id;
                var following = data.Connections.Where(c => c.Key.From == userId && (c.Value == Followed || (own && c.Value == PendingApproval))).Select(c => c.Key.To);

                return Http.Ok(new { pendingApproval = new List<object>(), userSuggestions = own ? SuggestionRows(store, caller) : new List<object>(), userConnections = Rows(store, caller, following) });
            }
        }

        static IResult Suggestions(HttpContext context, Store store, SocialData data)
        {
            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                return Http.Ok(new { pendingApproval = new List<object>(), userSuggestions = SuggestionRows(store, caller), userConnections = new List<object>() });
            }
        }

        /// <summary>
        /// Players the caller is not connected to and who have not blocked the caller: first those
        /// who follow the caller, then the newest.
        /// </summary>
        static List<object> SuggestionRows(Store store, UserRecord caller)
        {
            return store.Users.Values
                .Where(u => u != caller && Status(store, caller.Id, u.Id) == Unfollowed && Status(store, u.Id, caller.Id) != Blocked)
                .OrderByDescending(u => Status(store, u.Id, caller.Id) == Followed).ThenByDescending(u => u.Created)
                .Take(MaxSuggestions)
                .Select(u => Connection(store, caller, u)).ToList();
        }

        /// <summary>
        /// Moves the link of userId towards requestedUserId. The caller is userId when asking to
        /// follow (pending approval when the other player is private) or to unfollow; the caller is
        /// requestedUserId when answering a request (isResponse), blocking or unblocking the other
        /// player. A blocked player cannot follow again until unblocked.
        /// </summary>
        static async Task<IResult> StatusChange(HttpContext context, Store store, SocialData data)
        {
            var body = await Http.ReadAsync<StatusChangeBody>(context.Request);

            if (body == null || Http.Trimmed(body.UserId) == null || Http.Trimmed(body.RequestedUserId) == null || body.UserId == body.RequestedUserId)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                if (!store.Users.TryGetValue(body.UserId, out var from) || !store.Users.TryGetValue(body.RequestedUserId, out var to))
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                var previous = Status(store, from.Id, to.Id);
                int current;

                if (caller == from && !body.IsResponse)
                {
                    if (body.RequestedStatus == Followed)
                        current = previous == Blocked || previous == Followed ? previous : to.Private ? PendingApproval : Followed;
                    else if (body.RequestedStatus == Unfollowed)
                        current = previous == Blocked ? Blocked : Unfollowed;
                    else
                        return Http.BadRequest();
                }
                else if (caller == to)
                {
                    if (body.RequestedStatus == Followed && body.IsResponse && previous == PendingApproval)
                        current = Followed;
                    else if (body.RequestedStatus == Followed)
                        return Http.Plain(StatusCodes.Status400BadRequest, "NoPendingRequest");
                    else if (body.RequestedStatus == Unfollowed || body.RequestedStatus == Blocked)
                        current = body.RequestedStatus;
                    else
                        return Http.BadRequest();
                }
                else
                    return Http.Plain(StatusCodes.Status403Forbidden, "ForbiddenUserDataRequest");

                if (current == Unfollowed)
                    data.Connections.Remove((from.Id, to.Id));
                else
                    data.Connections[(from.Id, to.Id)] = current;

                if (current != previous)
                {
                    data.Notifications.RemoveAll(n => n.ToUserId == to.Id && n.FromUserId == from.Id);
                    if (current == Followed || current == PendingApproval)
                        data.Notifications.Add(new NotificationRecord { ToUserId = to.Id, FromUserId = from.Id, Type = current == Followed ? FollowerNotification : PendingRequestNotification, UpdatedAt = DateTime.UtcNow });
                }

                return Http.Ok(new { previousStatus = previous, currentStatus = current });
            }
        }

        /// <summary>
        /// ?since=: the number of the caller's notifications newer than that time (all of them
        /// when it does not read as a time).
        /// </summary>
        static IResult BadgeCount(HttpContext context, Store store, SocialData data)
        {
            // The client does not escape the time, so a "+" of its offset arrives as a space.
            var text = ((string)context.Request.Query["since"] ?? "").Replace(' ', '+');
            var since = DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var parsed) ? parsed : DateTime.MinValue;

            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var count = data.Notifications.Count(n => n.ToUserId == caller.Id && n.UpdatedAt > since && store.Users.ContainsKey(n.FromUserId));

                return Http.Ok(new { count, timestamp = DateTime.UtcNow });
            }
        }

        /// <summary>
        /// The caller's notifications, newest first, with the statuses between the two players as
        /// they are now.
        /// </summary>
        static IResult UserNotifications(HttpContext context, Store store, SocialData data)
        {
            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var notifications = data.Notifications
                    .Where(n => n.ToUserId == caller.Id && store.Users.ContainsKey(n.FromUserId))
                    .OrderByDescending(n => n.UpdatedAt)
                    .Select(n =>
                    {
                        var from = store.Users[n.FromUserId];
                        return (object)new Dictionary<string, object>
                        {
                            ["notificationType"] = n.Type,
                            ["userId"] = from.Id,
                            ["name"] = from.Name,
                            ["countryCode"] = from.CountryCode,
                            ["imageUrl"] = from.ImageUrl,
                            ["status"] = Status(store, caller.Id, from.Id),
                            ["reciprocatedStatus"] = Status(store, from.Id, caller.Id),
                            ["__updatedAt"] = n.UpdatedAt
                        };
                    }).ToList();

                return Http.Ok(new { notifications, timestamp = DateTime.UtcNow });
            }
        }

        /// <summary>
        /// {singlePlayerMatchId}: keeps the caller's game of that match (reported to
        /// api/pointtransaction) as shared and answers the address where it can be replayed.
        /// </summary>
        static async Task<IResult> ShareGame(HttpContext context, Store store, SocialData data)
        {
            var body = await Http.ReadAsync<ShareGameBody>(context.Request);
            var matchId = Http.Trimmed(body?.SinglePlayerMatchId);

            if (matchId == null)
                return Http.Plain(StatusCodes.Status400BadRequest, "SinglePlayerMatchIdNotValid");

            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                if (!store.Games.Any(g => g.UserId == caller.Id && g.Info?["singlePlayerMatchId"]?.ToString() == matchId))
                    return Http.Plain(StatusCodes.Status400BadRequest, "MatchNotFound");

                data.SharedGames[matchId] = caller.Id;

                return Http.Ok(new { url = $"{context.Request.Scheme}://{context.Request.Host}/sharedgame/{Uri.EscapeDataString(matchId)}" });
            }
        }
    }
}
