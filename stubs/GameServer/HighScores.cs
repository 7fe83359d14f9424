// Stands in for the game's server: high-score lists, game statistics, trophies, achievements and
// ratings, all worked out from the finished games reported to api/pointtransaction (Store.Games).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// Body of api/usergameplaydata.
    /// </summary>
    public class GameStatsBody
    {
        public string UserId { get; set; }

        public string ChallengeId { get; set; }

        public string OnBehalfOfUserId { get; set; }
    }

    /// <summary>
    /// A trophy as table/trophies keeps it: the best result of a player at an opponent's age in
    /// months. Months and result come as numbers or strings.
    /// </summary>
    public class TrophyRecord
    {
        public string Id { get; set; }

        public string UserId { get; set; }

        public int Months { get; set; }

        public int Result { get; set; }
    }

    /// <summary>
    /// An achievement of the catalogue; progress counts the player's games that match.
    /// </summary>
    public class AchievementDefinition
    {
        public string Nick { get; set; }

        public string Description { get; set; }

        public string Explanation { get; set; }

        public int RequiredCount { get; set; }

        public int BrainPower { get; set; }

        public bool Secret { get; set; }

        public string ImageId { get; set; }

        public Func<PlayedGame, bool> Counts { get; set; }
    }

    /// <summary>
    /// One reported game as the lists read it.
    /// </summary>
    public class PlayedGame
    {
        public string UserId { get; set; }

        public int Level { get; set; }

        public int ResultType { get; set; }

        public int UndoCount { get; set; }

        public int HintCount { get; set; }

        public int Points { get; set; }

        public DateTime Played { get; set; }
    }

    public static class HighScores
    {
        public const int Win = 3, Draw = 2, Lose = 1;

        /// <summary>
        /// The rating a player starts with, and the K factor of each game.
        /// </summary>
        public const float StartRating = 1000, RatingFactor = 32;

        public static readonly IReadOnlyList<AchievementDefinition> Catalogue = new List<AchievementDefinition>
        {
            new AchievementDefinition { Nick = "first_win", Description = "First win", Explanation = "Win a game against Rallara.", RequiredCount = 1, BrainPower = 50, ImageId = "achievements/achievements_001.jpg", Counts = g => g.ResultType == Win },
            new AchievementDefinition { Nick = "ten_games", Description = "Ten games", Explanation = "Play ten games.", RequiredCount = 10, BrainPower = 100, ImageId = "achievements/achievements_002.jpg", Counts = g => true },
            new AchievementDefinition { Nick = "five_wins", Description = "Five wins", Explanation = "Win five games.", RequiredCount = 5, BrainPower = 150, ImageId = "achievements/achievements_003.jpg", Counts = g => g.ResultType == Win },
            new AchievementDefinition { Nick = "no_help", Description = "On my own", Explanation = "Win a game without undo or hint.", RequiredCount = 1, BrainPower = 100, ImageId = "achievements/achievements_004.jpg", Counts = g => g.ResultType == Win && g.UndoCount == 0 && g.HintCount == 0 },
            new AchievementDefinition { Nick = "grown_up", Description = "Grown-up opponent", Explanation = "Beat Rallara at 18 years or older.", RequiredCount = 1, BrainPower = 300, Secret = true, ImageId = "achievements/achievements_005.jpg", Counts = g => g.ResultType == Win && g.Level >= 18 }
        };

        public static void Map(WebApplication app, Store store)
        {
            var trophies = new List<TrophyRecord>();

            app.MapGet("/api/highscorelist", (HttpContext context) => HighscoreList(context, store));
            app.MapGet("/api/highscorelistoverview", () => Overview(store));
            app.MapPost("/api/usergameplaydata", Http.Handler(context => GameStats(context, store)));
            app.MapPost("/api/usertrophies", Http.Handler(context => UserTrophies(context, store, trophies)));
            app.MapPost("/table/trophies", Http.Handler(context => SaveTrophy(context, store, trophies)));
            app.MapGet("/api/userachievements", (HttpContext context) => UserAchievements(context, store));
            app.MapGet("/api/userrating", (HttpContext context) => UserRating(context, store));
        }

        /// <summary>
        /// The games of the store, oldest first, with the points each earned at its level (win,
        /// draw or lose points of the level table; none for a level not in it).
        /// </summary>
        public static List<PlayedGame> PlayedGames(Store store)
        {
            return store.Games.Select(g =>
            {
                var game = new PlayedGame
                {
                    UserId = g.UserId,
                    Level = Int(g.Info, "level"),
                    ResultType = Int(g.Info, "resultType"),
                    UndoCount = Int(g.Info, "undoCount"),
                    HintCount = Int(g.Info, "hintCount"),
                    Played = g.Played
                };
                var level = Products.Levels.FirstOrDefault(l => l.LevelId == game.Level);
                if (level != null)
                    game.Points = game.ResultType == Win ? level.WinPoints : game.ResultType == Draw ? level.DrawPoints : game.ResultType == Lose ? level.LosePoints : 0;
                return game;
            }).OrderBy(g => g.Played).ToList();
        }

        /// <summary>
        /// The players of a level, best first: the sum of their points at that level, then the one
        /// who got there first, then the name.
        /// </summary>
        public static List<(UserRecord User, int Points)> Ranking(Store store, int level)
        {
            return PlayedGames(store)
                .Where(g => g.Level == level && store.Users.ContainsKey(g.UserId))
                .GroupBy(g => g.UserId)
                .Select(group => (User: store.Users[group.Key], Points: group.Sum(g => g.Points), Reached: group.Max(g => g.Played)))
                .OrderByDescending(p => p.Points).ThenBy(p => p.Reached).ThenBy(p => p.User.Name, StringComparer.OrdinalIgnoreCase)
                .Select(p => (p.User, p.Points))
                .ToList();
        }

        /// <summary>
        /// ?level=[&skip=&take=]: the ranking of the level; take 0 (or none) is the whole list.
        /// </summary>
        static IResult HighscoreList(HttpContext context, Store store)
        {
            var query = context.Request.Query;

            if (!int.TryParse(query["level"], out var level) || level <= 0)
                return Http.Plain(StatusCodes.Status400BadRequest, "LevelNotValid");

            int skip = 0, take = 0;
            if ((query.ContainsKey("skip") && !int.TryParse(query["skip"], out skip)) || (query.ContainsKey("take") && !int.TryParse(query["take"], out take)) || skip < 0 || take < 0)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var ranking = Ranking(store, level).Skip(skip);
                if (take > 0)
                    ranking = ranking.Take(take);

                return Http.Ok(new
                {
                    highscoreList = ranking.Select(p => new
                    {
                        id = p.User.Id,
                        name = p.User.Name,
                        username = p.User.Username,
                        imageUrl = p.User.ImageUrl,
                        countryCode = p.User.CountryCode,
                        level,
                        points = p.Points
                    }).ToList()
                });
            }
        }

        /// <summary>
        /// The best player of each level that has games, by level.
        /// </summary>
        static IResult Overview(Store store)
        {
            lock (store.Sync)
            {
                var levels = PlayedGames(store).Select(g => g.Level).Distinct().OrderBy(l => l);
                var tops = new List<object>();

                foreach (var level in levels)
                {
                    var best = Ranking(store, level).FirstOrDefault();
                    if (best.User != null)
                        tops.Add(new { userId = best.User.Id, name = best.User.Name, imageUrl = best.User.ImageUrl, level, point = best.Points });
                }

                return Http.Ok(new { highscoreLevelTopScoreList = tops });
            }
        }

        /// <summary>
        /// Games, results, points and rating of a player; the challenge id is not kept here, so a
        /// challenge's figures are the player's own.
        /// </summary>
        static async Task<IResult> GameStats(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<GameStatsBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                if (string.IsNullOrWhiteSpace(body.UserId) || !store.Users.TryGetValue(body.UserId, out var user))
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                // With a challenge id the figures are those of the games played while that event ran.
                var challengeId = Http.Trimmed(body.ChallengeId);
                var challenge = challengeId == null ? null : Events.Find(challengeId);
                if (challengeId != null && challenge == null)
                    return Http.Plain(StatusCodes.Status400BadRequest, "EventDoesNotExist");

                var games = PlayedGames(store).Where(g => g.UserId == user.Id && (challenge == null || Events.During(challenge, g))).ToList();
                var now = DateTime.UtcNow;

                return Http.Ok(new
                {
                    userGameStats = new
                    {
                        name = user.Name,
                        imageUrl = user.ImageUrl,
                        @private = user.Private,
                        gamesPlayed = games.Count,
                        gamesWon = games.Count(g => g.ResultType == Win),
                        gamesLost = games.Count(g => g.ResultType == Lose),
                        gamesDraw = games.Count(g => g.ResultType == Draw),
                        totalPoints = games.Sum(g => g.Points),
                        rating = (int)Math.Round(Ratings(store, user.Id).Select(r => r.Rating).DefaultIfEmpty(StartRating).Last()),
                        following = Social.FollowingIds(store, user.Id).Count,
                        followers = Social.FollowerIds(store, user.Id).Count,
                        connectionStatus = Social.Status(store, Http.Trimmed(body.OnBehalfOfUserId), user.Id),
                        reciprocatedStatus = Social.Status(store, user.Id, Http.Trimmed(body.OnBehalfOfUserId)),
                        // The joined events still running (or the one asked for), each as a live
                        // challenge category (200 on); those ended are archived.
                        competitionCategories = Events.JoinedBy(user.Id).Where(e => challenge == null ? e.End > now : e == challenge)
                            .Select((e, i) => (e, i, result: Events.Result(store, e, user.Id)))
                            .Select(c => new { id = 200 + c.i, name = c.e.Name, rankingNumber = c.result.Rank, totalPoints = c.result.Points }).ToList(),
                        archivedChallenges = Events.JoinedBy(user.Id).Where(e => e.End <= now)
                            .Select(e => new { id = e.Id, name = e.Name, totalPoints = Events.Result(store, e, user.Id).Points }).ToList()
                    }
                });
            }
        }

        /// <summary>
        /// {userId, months?}: the player's trophies, or the one at that age.
        /// </summary>
        static async Task<IResult> UserTrophies(HttpContext context, Store store, List<TrophyRecord> trophies)
        {
            var body = await Http.ReadAsync<JsonObject>(context.Request);
            var userId = Text(body, "userId");

            if (userId == null)
                return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

            var months = Int(body, "months");

            lock (store.Sync)
            {
                var found = trophies.Where(t => t.UserId == userId && (months <= 0 || t.Months == months))
                    .Select(t => new { id = t.Id, userId = t.UserId, months = t.Months, result = t.Result })
                    .ToList();

                return Http.Ok(new { trophies = found, userId });
            }
        }

        /// <summary>
        /// Inserts a trophy, or updates the one of that id (or of that player and age).
        /// </summary>
        static async Task<IResult> SaveTrophy(HttpContext context, Store store, List<TrophyRecord> trophies)
        {
            var body = await Http.ReadAsync<JsonObject>(context.Request);

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var trophy = new TrophyRecord { Id = Text(body, "id"), UserId = Text(body, "userId") ?? user.Id, Months = Int(body, "months"), Result = Int(body, "result") };
                var existing = trophies.FirstOrDefault(t => trophy.Id != null ? t.Id == trophy.Id : t.UserId == trophy.UserId && t.Months == trophy.Months);

                if (existing == null)
                {
                    trophy.Id ??= Store.NewId();
                    trophies.Add(trophy);
                    existing = trophy;
                }
                else
                    existing.Result = trophy.Result;

                return Http.Ok(new { id = existing.Id, userId = existing.UserId, months = existing.Months, result = existing.Result });
            }
        }

        /// <summary>
        /// ?[lang=][&userId=]: the catalogue with the player's progress (the caller's without a
        /// userId); completed_by_fraction is the share of players who completed it.
        /// </summary>
        static IResult UserAchievements(HttpContext context, Store store)
        {
            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, false, out var error);
                if (error != null)
                    return error;

                var userId = Http.Trimmed(context.Request.Query["userId"]) ?? caller?.Id;
                if (userId == null || !store.Users.ContainsKey(userId))
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                return Http.Ok(new { achievements = Achievements(store, userId) });
            }
        }

        /// <summary>
        /// The player's achievements in the client's snake_case shape. Call inside the store lock.
        /// </summary>
        public static List<object> Achievements(Store store, string userId)
        {
            var games = PlayedGames(store);
            var players = games.Select(g => g.UserId).Distinct().ToList();

            return Catalogue.Select(a =>
            {
                var mine = games.Where(g => g.UserId == userId && a.Counts(g)).ToList();
                var done = players.Count(p => games.Count(g => g.UserId == p && a.Counts(g)) >= a.RequiredCount);
                var completed = mine.Count >= a.RequiredCount;

                return (object)new Dictionary<string, object>
                {
                    ["description"] = a.Description,
                    ["explanation"] = a.Explanation,
                    ["required_count"] = a.RequiredCount,
                    ["brain_power"] = a.BrainPower,
                    ["nick"] = a.Nick,
                    ["current_count"] = Math.Min(mine.Count, a.RequiredCount),
                    ["completed"] = completed ? 1 : 0,
                    ["secret"] = a.Secret ? 1 : 0,
                    ["image_id"] = a.ImageId,
                    ["updated"] = completed ? mine[a.RequiredCount - 1].Played : DateTime.MinValue,
                    ["completed_by_fraction"] = players.Count == 0 ? 0f : (float)done / players.Count,
                    ["category"] = null,
                    ["reward_url"] = null,
                    ["image_ad_url"] = null
                };
            }).ToList();
        }

        /// <summary>
        /// ?[userId=]: the player's rating after each game, and the percentile of the current
        /// rating among the other players of the age bracket who have played.
        /// </summary>
        static IResult UserRating(HttpContext context, Store store)
        {
            lock (store.Sync)
            {
                var caller = Http.CurrentUser(context, store, false, out var error);
                if (error != null)
                    return error;

                var userId = Http.Trimmed(context.Request.Query["userId"]) ?? caller?.Id;
                if (userId == null || !store.Users.ContainsKey(userId))
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                var history = Ratings(store, userId);
                var current = history.Select(r => r.Rating).DefaultIfEmpty(StartRating).Last();
                var bracket = AgeBracket(store.Users[userId]);
                var others = PlayedGames(store).Select(g => g.UserId).Distinct()
                    .Where(u => u != userId && store.Users.ContainsKey(u) && (bracket.Count == 0 || InBracket(store.Users[u], bracket)))
                    .Select(u => Ratings(store, u).Last().Rating).ToList();
                var percentile = others.Count == 0 ? 100 : 100 * others.Count(r => r < current) / others.Count;

                return Http.Ok(new
                {
                    ratings = history.Select((r, i) => new { id = userId + "-" + i, user_id = userId, game_type = 1, rating = r.Rating, rd = 0f, last_game_date = r.Played }),
                    age_bracket = bracket,
                    percentile
                });
            }
        }

        /// <summary>
        /// The ages from one year under to one year over the player's, or none without a birth
        /// date (the percentile is then of all players).
        /// </summary>
        static List<int> AgeBracket(UserRecord user)
        {
            var age = Age(user);
            return age == null ? new List<int>() : new List<int> { Math.Max(0, age.Value - 1), age.Value + 1 };
        }

        static bool InBracket(UserRecord user, List<int> bracket)
        {
            var age = Age(user);
            return age >= bracket[0] && age <= bracket[1];
        }

        static int? Age(UserRecord user)
        {
            if (user.BirthDate == null)
                return null;

            var today = DateTime.UtcNow.Date;
            var age = today.Year - user.BirthDate.Value.Year;
            return user.BirthDate.Value.Date > today.AddYears(-age) ? age - 1 : age;
        }

        /// <summary>
        /// The rating after each of the player's games: Elo against the opponent's age, rated
        /// 400 + 60 per year.
        /// </summary>
        public static List<(float Rating, DateTime Played)> Ratings(Store store, string userId)
        {
            var rating = StartRating;
            var history = new List<(float, DateTime)>();

            foreach (var game in PlayedGames(store).Where(g => g.UserId == userId))
            {
                var opponent = 400 + 60 * game.Level;
                var expected = 1 / (1 + Math.Pow(10, (opponent - rating) / 400.0));
                var score = game.ResultType == Win ? 1 : game.ResultType == Draw ? 0.5 : 0;
                rating += (float)(RatingFactor * (score - expected));
                history.Add((rating, game.Played));
            }

            return history;
        }

        /// <summary>
        /// A number property of any case, given as a number or a string; 0 when missing.
        /// </summary>
        static int Int(JsonNode node, string name)
        {
            var value = Property(node, name);
            if (value is JsonValue json)
            {
                if (json.TryGetValue<int>(out var number))
                    return number;
                if (json.TryGetValue<string>(out var text) && int.TryParse(text, out number))
                    return number;
            }
            return 0;
        }

        static string Text(JsonNode node, string name)
        {
            return Property(node, name) is JsonValue json && json.TryGetValue<string>(out var text) ? Http.Trimmed(text) : null;
        }

        static JsonNode Property(JsonNode node, string name)
        {
            return (node as JsonObject)?.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
        }
    }
}
