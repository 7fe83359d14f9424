// Stands in for the game's server: live events (ongoing and upcoming) and who joined them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// One live event as the client reads it (its Event / UserEvent JSON names).
    /// </summary>
    public class EventRecord
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public bool Active { get; set; }

        public string CountryCodes { get; set; }

        public string Url { get; set; }

        public string UrlText { get; set; }

        public string RegisterText { get; set; }

        public string RegisteredText { get; set; }

        public bool AllowAds { get; set; }

        public bool AllowPurchase { get; set; }

        public int? HighScoreListSize { get; set; }
    }

    /// <summary>
    /// An event with the caller's participation (the client's UserEvent).
    /// </summary>
    public class UserEventRecord : EventRecord
    {
        public bool Participating { get; set; }
    }

    public class JoinEventBody
    {
        public string Id { get; set; }

        public string MetaData { get; set; }
    }

    public static class Events
    {
        const string Countries = "NOR,SWE,DEN,FIN,GER,AUT,SUI,GBR,USA,FRA,ESP,ITA,RUS,NED";

        // The events and, by event id, the ids of the users who joined it; the statistics read them.
        static List<EventRecord> events;
        static Dictionary<string, HashSet<string>> joined;

        public static void Map(WebApplication app, Store store)
        {
            events = Seed(DateTime.UtcNow);
            joined = events.ToDictionary(e => e.Id, e => new HashSet<string>());
            // A setting Events:<id>:End (e.g. the variable Events__school-cup__End) moves the end
            // of that event, so that one can end while the server runs.
            foreach (var e in events)
                if (DateTime.TryParse(app.Configuration["Events:" + e.Id + ":End"], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var end))
                    e.End = end;

            app.MapGet("/api/allevents", () => AllEvents(store, events));
            app.MapGet("/api/userevents", (HttpContext context) => UserEvents(context, store, events, joined));
            app.MapPost("/api/joinevent", Http.Handler(context => JoinEvent(context, store, events, joined)));
        }

        /// <summary>
        /// Two events running now and one starting in ten days, relative to the server's start.
        /// Ads and purchases stay allowed, so no event lifts the app's licence checks.
        /// </summary>
        static List<EventRecord> Seed(DateTime now)
        {
            var today = now.Date;

            return new List<EventRecord>
            {
                Event("king-of-chess", "King of Chess", "Play the computer every day and climb the list of the week.", today.AddDays(-3), today.AddDays(11)),
                Event("school-cup", "School Cup", "Win games for your school until the end of the month.", today.AddDays(-1), today.AddDays(20)),
                Event("spring-challenge", "Spring Challenge", "The next challenge opens soon.", today.AddDays(10), today.AddDays(24))
            };
        }

        static EventRecord Event(string id, string name, string description, DateTime start, DateTime end)
        {
            return new EventRecord
            {
                Id = id,
                Name = name,
                Description = description,
                Start = start,
                End = end,
                Active = true,
                CountryCodes = Countries,
                Url = "http://127.0.0.1:5080/events/" + id,
                UrlText = "More about " + name,
                RegisterText = "Join " + name,
                RegisteredText = "You are in " + name,
                AllowAds = true,
                AllowPurchase = true,
                HighScoreListSize = 100
            };
        }

        /// <summary>
        /// The event with that id, or null; a test's own call may move its dates.
        /// </summary>
        public static EventRecord Find(string id)
        {
            return events.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// The events the player joined, in the order they start.
        /// </summary>
        public static IEnumerable<EventRecord> JoinedBy(string userId)
        {
            return events.Where(e => joined[e.Id].Contains(userId)).OrderBy(e => e.Start);
        }

        /// <summary>
        /// Whether the game was played while the event ran.
        /// </summary>
        public static bool During(EventRecord e, PlayedGame game)
        {
            return game.Played >= e.Start && game.Played < e.End;
        }

        /// <summary>
        /// The points the player's games earned while the event ran, and the player's place among
        /// those who joined it (most points first). Call inside the store lock.
        /// </summary>
        public static (int Points, int Rank) Result(Store store, EventRecord e, string userId)
        {
            var games = HighScores.PlayedGames(store).Where(g => During(e, g)).ToList();
            var points = joined[e.Id].ToDictionary(id => id, id => games.Where(g => g.UserId == id).Sum(g => g.Points));
            return (points[userId], points.Values.Count(p => p > points[userId]) + 1);
        }

        static IEnumerable<EventRecord> Ongoing(List<EventRecord> events, DateTime now)
        {
            return events.Where(e => e.Start <= now && e.End > now);
        }

        static IEnumerable<EventRecord> Upcoming(List<EventRecord> events, DateTime now)
        {
            return events.Where(e => e.Start > now);
        }

        static IResult AllEvents(Store store, List<EventRecord> events)
        {
            var now = DateTime.UtcNow;

            lock (store.Sync)
            {
                return Http.Ok(new
                {
                    ongoingEvents = Ongoing(events, now).ToList(),
                    upcomingEvents = Upcoming(events, now).ToList(),
                    allowAds = true,
                    allowPurchase = true
                });
            }
        }

        /// <summary>
        /// The ongoing and upcoming events, each with whether the caller joined it.
        /// </summary>
        static IResult UserEvents(HttpContext context, Store store, List<EventRecord> events, Dictionary<string, HashSet<string>> joined)
        {
            var now = DateTime.UtcNow;

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var userEvents = Ongoing(events, now).Concat(Upcoming(events, now))
                    .Select(e => WithParticipation(e, joined[e.Id].Contains(user.Id)))
                    .ToList();

                return Http.Ok(new { userEvents });
            }
        }

        /// <summary>
        /// Joins the caller to a running event; joining again keeps the one registration.
        /// 400 EventDoesNotExist / EventNotOngoing otherwise.
        /// </summary>
        static async Task<IResult> JoinEvent(HttpContext context, Store store, List<EventRecord> events, Dictionary<string, HashSet<string>> joined)
        {
            var body = await Http.ReadAsync<JoinEventBody>(context.Request);

            if (body == null || Http.Trimmed(body.Id) == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var ev = events.FirstOrDefault(e => e.Id == body.Id.Trim());

                if (ev == null)
                    return Http.Plain(StatusCodes.Status400BadRequest, "EventDoesNotExist");

                if (!Ongoing(events, DateTime.UtcNow).Contains(ev))
                    return Http.Plain(StatusCodes.Status400BadRequest, "EventNotOngoing");

                joined[ev.Id].Add(user.Id);

                return Http.Ok(new { registered = true });
            }
        }

        static UserEventRecord WithParticipation(EventRecord e, bool participating)
        {
            return new UserEventRecord
            {
                Id = e.Id,
                Name = e.Name,
                Description = e.Description,
                Start = e.Start,
                End = e.End,
                Active = e.Active,
                CountryCodes = e.CountryCodes,
                Url = e.Url,
                UrlText = e.UrlText,
                RegisterText = e.RegisterText,
                RegisteredText = e.RegisteredText,
                AllowAds = e.AllowAds,
                AllowPurchase = e.AllowPurchase,
                HighScoreListSize = e.HighScoreListSize,
                Participating = participating
            };
        }
    }
}
