// Stands in for the game's server: request reading, plain-text errors and the caller's user.
using System;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// Helpers shared by the route files. Error bodies are plain text because the client compares
    /// them with its reason names exactly (400 EmailExists, 401 IncorrectPassword, ...).
    /// </summary>
    public static class Http
    {
        /// <summary>
        /// The status the client reads as "invalid token" (its status 21).
        /// </summary>
        public const int InvalidToken = 498;

        public const string UserTokenHeader = "X-ZUMO-AUTH";

        /// <summary>
        /// Web defaults: property names read case-insensitively, written camelCase.
        /// </summary>
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        /// <summary>
        /// The JSON body as T, or null when it is missing or not JSON.
        /// </summary>
        public static async Task<T> ReadAsync<T>(HttpRequest request) where T : class
        {
            try
            {
                return await JsonSerializer.DeserializeAsync<T>(request.Body, Json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps an async handler so it is mapped as a route handler whose IResult is written,
        /// not as a RequestDelegate (which would drop the result).
        /// </summary>
        public static Delegate Handler(Func<HttpContext, Task<IResult>> handler)
        {
            return handler;
        }

        public static IResult Ok(object value)
        {
            return Results.Json(value, Json);
        }

        public static IResult Plain(int statusCode, string text)
        {
            return Results.Text(text, "text/plain", Encoding.UTF8, statusCode);
        }

        public static IResult BadRequest()
        {
            return Plain(StatusCodes.Status400BadRequest, "BadRequest");
        }

        /// <summary>
        /// The user of the X-ZUMO-AUTH token. Without the header: null, and when required an error
        /// of 401 (the client's "session expired"). With an unknown or expired token: 498.
        /// Call inside the store lock.
        /// </summary>
        public static UserRecord CurrentUser(HttpContext context, Store store, bool required, out IResult error)
        {
            error = null;
            string token = context.Request.Headers[UserTokenHeader];

            if (string.IsNullOrWhiteSpace(token))
            {
                if (required)
                    error = Plain(StatusCodes.Status401Unauthorized, "Unauthorized");

                return null;
            }

            var user = store.UserOfToken(token.Trim());

            if (user == null)
                error = Plain(InvalidToken, "InvalidToken");

            return user;
        }

        /// <summary>
        /// The user of the token, as the required form above, who must also be the user that the
        /// body names when it names one (400 UserIdNotValid otherwise). Call inside the store lock.
        /// </summary>
        public static UserRecord CurrentUser(HttpContext context, Store store, string bodyUserId, out IResult error)
        {
            var user = CurrentUser(context, store, true, out error);

            if (error == null && !string.IsNullOrEmpty(bodyUserId) && bodyUserId != user.Id)
                error = Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

            return user;
        }

        public static string Trimmed(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }
    }
}
