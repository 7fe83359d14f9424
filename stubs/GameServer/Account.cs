// Stands in for the game's server: accounts, sign-in, profile, the served images and user settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    /// <summary>
    /// Body of register/basic and api/updateuser (a user, plus the update flags).
    /// </summary>
    public class UserBody
    {
        public string Id { get; set; }

        public string Username { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string Name { get; set; }

        public string CountryCode { get; set; }

        public string ImageUrl { get; set; }

        public DateTime? BirthDate { get; set; }

        public bool ValidMonth { get; set; }

        public string Gender { get; set; }

        public bool Private { get; set; }

        public List<UserSetting> SettingsList { get; set; }

        public bool EmailUpdated { get; set; }

        public string OldEmail { get; set; }

        public bool LoginTypeBasic { get; set; }
    }

    public class LoginBody
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }

    public class FacebookLoginBody
    {
        public string App { get; set; }

        [JsonPropertyName("access_token")]
        public string AccessToken { get; set; }
    }

    public class EmailBody
    {
        public string Email { get; set; }
    }

    public class SettingsBody
    {
        public List<UserSetting> Settings { get; set; }
    }

    public static class Account
    {
        public const int MinPasswordLength = 8;

        public const int MinNicknameLength = 3;

        /// <summary>
        /// The player of each Facebook access token. The stand-in cannot ask Facebook whose token it is, so
        /// each token stands for one Facebook user.
        /// </summary>
        static readonly Dictionary<string, string> FacebookPlayers = new Dictionary<string, string>();

        public static void Map(WebApplication app, Store store)
        {
            var log = app.Logger;

            app.MapPost("/register/basic", Http.Handler(context => Register(context, store)));
            app.MapPost("/login/basic", Http.Handler(context => Login(context, store)));
            app.MapPost("/login/facebook", Http.Handler(context => LoginWithFacebook(context, store)));
            app.MapGet("/table/user", (HttpContext context) => Profile(context, store));
            app.MapPost("/api/updateuser", Http.Handler(context => UpdateUser(context, store)));
            app.MapGet("/images/{file}", (string file) => GetImage(store, file));
            app.MapPost("/api/requestpasswordreset", Http.Handler(context => RequestPasswordReset(context, store, log)));
            app.MapPost("/api/usersettings", Http.Handler(context => PostSettings(context, store)));
            app.MapGet("/api/getusersettings", (HttpContext context) => GetSettings(context, store));
        }

        /// <summary>
        /// 400 with the reason the client maps, or null when the nickname is acceptable.
        /// </summary>
        static IResult CheckNickname(string name)
        {
            if (name == null)
                return Http.Plain(StatusCodes.Status400BadRequest, "NoNickname");

            if (name.Length < MinNicknameLength)
                return Http.Plain(StatusCodes.Status400BadRequest, "NicknameLengthTooShort");

            return null;
        }

        static async Task<IResult> Register(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<UserBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            var email = Http.Trimmed(body.Email);
            var username = Http.Trimmed(body.Username) ?? email;
            var name = Http.Trimmed(body.Name);

            if (email == null || !email.Contains('@'))
                return Http.Plain(StatusCodes.Status400BadRequest, "InvalidEmail");

            var nicknameError = CheckNickname(name);
            if (nicknameError != null)
                return nicknameError;

            if (body.Password == null || body.Password.Length < MinPasswordLength)
                return Http.Plain(StatusCodes.Status400BadRequest, "InvalidPassword");

            lock (store.Sync)
            {
                if (store.FindByEmail(email) != null)
                    return Http.Plain(StatusCodes.Status400BadRequest, "EmailExists");

                if (store.FindByUsername(username) != null || store.FindByEmail(username) != null)
                    return Http.Plain(StatusCodes.Status400BadRequest, "UsernameExists");

                if (store.FindByName(name) != null)
                    return Http.Plain(StatusCodes.Status400BadRequest, "NicknameExists");

                var id = Store.NewId();
                var user = new UserRecord
                {
                    Id = id,
                    Username = username,
                    Email = email,
                    PasswordHash = Store.HashPassword(id, body.Password),
                    Name = name,
                    CountryCode = Http.Trimmed(body.CountryCode),
                    ImageUrl = Http.Trimmed(body.ImageUrl),
                    BirthDate = body.BirthDate,
                    ValidMonth = body.BirthDate != null && body.ValidMonth,
                    Gender = Http.Trimmed(body.Gender),
                    Private = body.Private,
                    Created = DateTime.UtcNow
                };

                Store.MergeSettings(user, body.SettingsList);
                Products.OpenWallet(user);
                store.Users[id] = user;

                return Http.Ok(new { id });
            }
        }

        static async Task<IResult> Login(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<LoginBody>(context.Request);

            if (body == null || Http.Trimmed(body.Username) == null || body.Password == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = store.FindByUsername(body.Username) ?? store.FindByEmail(body.Username);

                if (user == null)
                    return Http.Plain(StatusCodes.Status401Unauthorized, "EmailDoesNotExist");

                if (user.PasswordHash != Store.HashPassword(user.Id, body.Password))
                    return Http.Plain(StatusCodes.Status401Unauthorized, "IncorrectPassword");

                var session = store.CreateSession(user.Id);

                return Http.Ok(new
                {
                    username = user.Username,
                    name = user.Name,
                    authId = "basic:" + user.Id,
                    authToken = session.Token,
                    authTokenExpiry = session.Expiry,
                    gameCenterUserId = user.Id,
                    imageUrl = user.ImageUrl,
                    settingsList = user.Settings
                });
            }
        }

        /// <summary>
        /// Signs in the player of the access token; a token not seen before gets a new guest account
        /// (isRegistered false), as a first Facebook login does.
        /// </summary>
        static async Task<IResult> LoginWithFacebook(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<FacebookLoginBody>(context.Request);
            var token = Http.Trimmed(body?.AccessToken);

            if (token == null)
                return Http.Plain(StatusCodes.Status401Unauthorized, "FacebookLoginUnavailable");

            lock (store.Sync)
            {
                // Facebook access tokens expire and are reissued, so a returning Facebook user who
                // comes with a new token gets a fresh guest account here; the facebookId sent back
                // is the token itself, not a Facebook user id.
                var isRegistered = FacebookPlayers.TryGetValue(token, out var id) && store.Users.ContainsKey(id);

                if (!isRegistered)
                {
                    id = Store.NewId();
                    var guest = new UserRecord { Id = id, Created = DateTime.UtcNow };
                    Products.OpenWallet(guest);
                    store.Users[id] = guest;
                    FacebookPlayers[token] = id;
                }

                var user = store.Users[id];
                var session = store.CreateSession(id);

                return Http.Ok(new
                {
                    authenticationToken = session.Token,
                    user = new { id, name = user.Name, facebookId = token },
                    isRegistered,
                    settingsList = user.Settings
                });
            }
        }

        static IResult Profile(HttpContext context, Store store)
        {
            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                return Http.Ok(new
                {
                    nickName = user.Name,
                    email = user.Email,
                    countryCode = user.CountryCode,
                    imageUrl = user.ImageUrl,
                    birthDate = user.BirthDate,
                    validMonth = user.ValidMonth,
                    gender = user.Gender,
                    @private = user.Private
                });
            }
        }

        /// <summary>
        /// Every field is replaced by what was sent, except a missing e-mail, which keeps the old
        /// one. When the e-mail changes and it was also the user name, the user name follows it.
        /// </summary>
        static async Task<IResult> UpdateUser(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<UserBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            var name = Http.Trimmed(body.Name);
            var email = Http.Trimmed(body.Email);

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                if (body.Id != null && body.Id != user.Id)
                    return Http.Plain(StatusCodes.Status400BadRequest, "UserIdNotValid");

                var nicknameError = CheckNickname(name);
                if (nicknameError != null)
                    return nicknameError;

                var nameOwner = store.FindByName(name);
                if (nameOwner != null && nameOwner != user)
                    return Http.Plain(StatusCodes.Status400BadRequest, "NicknameExists");

                if (email != null && !string.Equals(email, user.Email, StringComparison.OrdinalIgnoreCase))
                {
                    if (!email.Contains('@'))
                        return Http.Plain(StatusCodes.Status400BadRequest, "InvalidEmail");

                    var emailOwner = store.FindByEmail(email) ?? store.FindByUsername(email);
                    if (emailOwner != null && emailOwner != user)
                        return Http.Plain(StatusCodes.Status400BadRequest, "EmailExists");

                    if (string.Equals(user.Username, user.Email, StringComparison.OrdinalIgnoreCase))
                        user.Username = email;

                    user.Email = email;
                }

                user.Name = name;
                user.CountryCode = Http.Trimmed(body.CountryCode);
                user.BirthDate = body.BirthDate;
                user.ValidMonth = body.ValidMonth;
                user.Gender = Http.Trimmed(body.Gender);
                user.Private = body.Private;

                return Http.Ok(new { id = user.Id });
            }
        }

        static IResult GetImage(Store store, string file)
        {
            var id = Path.GetFileNameWithoutExtension(file);

            lock (store.Sync)
            {
                if (!store.Images.TryGetValue(id, out var image))
                    return Results.NotFound();

                return Results.Bytes(image.Bytes, image.ContentType);
            }
        }

        /// <summary>
        /// Records the request; no mail is sent, the reset code is written to the log.
        /// </summary>
        static async Task<IResult> RequestPasswordReset(HttpContext context, Store store, ILogger log)
        {
            var body = await Http.ReadAsync<EmailBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = store.FindByEmail(body.Email);

                if (user == null)
                    return Http.Plain(StatusCodes.Status400BadRequest, "EmailDoesNotExist");

                var request = new PasswordResetRequest { Guid = Store.NewId(), UserId = user.Id, Created = DateTime.UtcNow };
                store.PasswordResets.Add(request);
                log.LogInformation("Password reset requested for {Email}: code {Guid}", user.Email, request.Guid);

                return Http.Ok(new { email = user.Email });
            }
        }

        static async Task<IResult> PostSettings(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<SettingsBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                Store.MergeSettings(user, body.Settings);

                return Http.Ok(new { settingsList = user.Settings });
            }
        }

        static IResult GetSettings(HttpContext context, Store store)
        {
            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, true, out var error);
                if (error != null)
                    return error;

                return Http.Ok(new { settingsList = user.Settings.ToList() });
            }
        }
    }
}
