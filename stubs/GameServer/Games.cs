// Stands in for the game's server: finished and shared games (api/pointtransaction) and the points they earn.
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    public static class Games
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/api/pointtransaction", Http.Handler(context => PointTransaction(context, store)));
        }

        /// <summary>
        /// A GameInfo body (a finished game) is kept in Store.Games with a new transaction and match id;
        /// its points (those of its level and result) count in the high scores, not in the wallet (the
        /// app uploads the game's brain power through registerconsumetransaction), and the answer
        /// is {info, oldRating, rating, achievements[]} with the achievements this game completed. A
        /// ShareGameInfo body (it has a match id member) answers the transaction of that game of the player.
        /// </summary>
        static async Task<IResult> PointTransaction(HttpContext context, Store store)
        {
            JsonObject body;
            try
            {
                body = await JsonNode.ParseAsync(context.Request.Body) as JsonObject;
            }
            catch (JsonException)
            {
                body = null;
            }

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                var userId = Text(body, "userId");
                if (userId != null && userId != user.Id)
                    return Http.Plain(StatusCodes.Status403Forbidden, "UserUowId");

                if (body.Any(p => string.Equals(p.Key, "singlePlayerMatchId", StringComparison.OrdinalIgnoreCase)))
                    return Shared(body, user, store);

                var resultType = Int(body, "resultType");
                if (resultType != HighScores.Win && resultType != HighScores.Draw && resultType != HighScores.Lose)
                    return Http.Plain(StatusCodes.Status400BadRequest, "ResultTypeNotValid");

                var oldRating = Rating(store, user.Id);
                var completedBefore = Completed(store, user.Id);

                var info = (JsonObject)body.DeepClone();
                var transactionId = Store.NewId();
                var matchId = Store.NewId();
                info["transactionId"] = transactionId;
                info["singlePlayerMatchId"] = matchId;
                store.Games.Add(new GameRecord { UserId = user.Id, Info = info });

                var points = HighScores.PlayedGames(store).Last(g => g.UserId == user.Id).Points;

                var achievements = HighScores.Achievements(store, user.Id)
                    .Cast<System.Collections.Generic.Dictionary<string, object>>()
                    .Where(a => (int)a["completed"] == 1 && !completedBefore.Contains((string)a["nick"]))
                    .ToList();

                return Http.Ok(new
                {
                    info = new { id = transactionId, singlePlayerMatchId = matchId, points },
                    oldRating = oldRating,
                    rating = Rating(store, user.Id),
                    achievements
                });
            }
        }

        /// <summary>
        /// The transaction of the player's game with that match id (ExistingSinglePlayerMatchId, else
        /// SinglePlayerMatchId); sharing earns no points. Call inside the store lock.
        /// </summary>
        static IResult Shared(JsonObject body, UserRecord user, Store store)
        {
            var matchId = Text(body, "existingSinglePlayerMatchId") ?? Text(body, "singlePlayerMatchId");
            var game = store.Games.LastOrDefault(g => g.UserId == user.Id && Text(g.Info as JsonObject, "singlePlayerMatchId") == matchId);

            if (game == null)
                return Http.Plain(StatusCodes.Status400BadRequest, "MatchNotFound");

            return Http.Ok(new
            {
                pointsTransactionResult = new { id = Text(game.Info as JsonObject, "transactionId"), singlePlayerMatchId = matchId, points = 0 },
                oldRating = Rating(store, user.Id),
                rating = Rating(store, user.Id),
                achievements = new object[0]
            });
        }

        /// <summary>
        /// The player's current rating in the client's UserRating shape.
        /// </summary>
        static object Rating(Store store, string userId)
        {
            var last = HighScores.Ratings(store, userId).Select(r => ((float Rating, DateTime Played)?)r).LastOrDefault();

            return new
            {
                id = userId + "-" + HighScores.Ratings(store, userId).Count,
                user_id = userId,
                game_type = 1,
                rating = last?.Rating ?? HighScores.StartRating,
                rd = 0f,
                last_game_date = last?.Played ?? DateTime.UtcNow
            };
        }

        static System.Collections.Generic.HashSet<string> Completed(Store store, string userId)
        {
            return HighScores.Achievements(store, userId)
                .Cast<System.Collections.Generic.Dictionary<string, object>>()
                .Where(a => (int)a["completed"] == 1)
                .Select(a => (string)a["nick"])
                .ToHashSet();
        }

        static int Int(JsonObject node, string name)
        {
            return Property(node, name) is JsonValue json && json.TryGetValue<int>(out var number) ? number : 0;
        }

        static string Text(JsonObject node, string name)
        {
            return Property(node, name) is JsonValue json && json.TryGetValue<string>(out var text) ? Http.Trimmed(text) : null;
        }

        /// <summary>
        /// A property of any case (the client writes PascalCase), or null.
        /// </summary>
        static JsonNode Property(JsonObject node, string name)
        {
            return node?.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
        }
    }
}
