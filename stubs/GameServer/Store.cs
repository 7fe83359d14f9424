// Stands in for the game's server: everything it keeps, held in memory and lost when it stops.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace GameServer
{
    /// <summary>
    /// A registered player. Username and Email are the same at registration (the client sends the
    /// e-mail as both); Name is the nickname.
    /// </summary>
    public class UserRecord
    {
        public string Id { get; set; }

        public string Username { get; set; }

        public string Email { get; set; }

        public string PasswordHash { get; set; }

        public string Name { get; set; }

        public string CountryCode { get; set; }

        public string ImageUrl { get; set; }

        public DateTime? BirthDate { get; set; }

        public bool ValidMonth { get; set; }

        public string Gender { get; set; }

        public bool Private { get; set; }

        public DateTime Created { get; set; }

        public List<UserSetting> Settings { get; } = new List<UserSetting>();

        /// <summary>
        /// Ids of the catalogue products the player owns.
        /// </summary>
        public List<string> Inventory { get; } = new List<string>();

        /// <summary>
        /// Balance per currency product id.
        /// </summary>
        public Dictionary<string, int> Wallet { get; } = new Dictionary<string, int>();
    }

    /// <summary>
    /// One setting such as a consent, on the wire as {setting, isActive}.
    /// </summary>
    public class UserSetting
    {
        [JsonPropertyName("setting")]
        public string Name { get; set; }

        public bool IsActive { get; set; }
    }

    public class Session
    {
        public string Token { get; set; }

        public string UserId { get; set; }

        public DateTime Expiry { get; set; }
    }

    public class StoredImage
    {
        public string Id { get; set; }

        public string ContentType { get; set; }

        public byte[] Bytes { get; set; }
    }

    public class DeviceRecord
    {
        public string Id { get; set; }

        public string UserId { get; set; }

        public string AppId { get; set; }

        public string AppVersion { get; set; }

        public string OS { get; set; }

        public string PushPlatform { get; set; }

        public string PushTokenUri { get; set; }

        public DateTime Updated { get; set; }
    }

    public class PasswordResetRequest
    {
        public string Guid { get; set; }

        public string UserId { get; set; }

        public DateTime Created { get; set; }
    }

    /// <summary>
    /// A finished game as reported to api/pointtransaction: the GameInfo body and its player.
    /// </summary>
    public class GameRecord
    {
        public string UserId { get; set; }

        public JsonNode Info { get; set; }

        public DateTime Played { get; set; } = DateTime.UtcNow;
    }

    /// <summary>
    /// The server's data. Handlers take the Sync lock around every read-modify-write.
    /// </summary>
    public class Store
    {
        public static readonly TimeSpan SessionLifetime = TimeSpan.FromDays(30);

        public readonly object Sync = new object();

        public readonly Dictionary<string, UserRecord> Users = new Dictionary<string, UserRecord>();

        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();

        public readonly Dictionary<string, StoredImage> Images = new Dictionary<string, StoredImage>();

        public readonly Dictionary<string, DeviceRecord> Devices = new Dictionary<string, DeviceRecord>();

        public readonly List<PasswordResetRequest> PasswordResets = new List<PasswordResetRequest>();

        public readonly List<GameRecord> Games = new List<GameRecord>();

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static string HashPassword(string userId, string password)
        {
            return Sha256Hex(userId + ":" + password);
        }

        public static string Sha256Hex(string text)
        {
            var bytes = SHA256.HashData(Encoding.UTF8.GetBytes(text));
            return Convert.ToHexString(bytes).ToLowerInvariant();
        }

        public UserRecord FindByEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return null;

            return this.Users.Values.FirstOrDefault(u => string.Equals(u.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public UserRecord FindByUsername(string username)
        {
            if (string.IsNullOrWhiteSpace(username))
                return null;

            return this.Users.Values.FirstOrDefault(u => string.Equals(u.Username, username.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public UserRecord FindByName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;

            return this.Users.Values.FirstOrDefault(u => string.Equals(u.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Session CreateSession(string userId)
        {
            var session = new Session
            {
                Token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)).TrimEnd('=').Replace('+', '-').Replace('/', '_'),
                UserId = userId,
                Expiry = DateTime.UtcNow.Add(SessionLifetime)
            };

            this.Sessions[session.Token] = session;
            return session;
        }

        /// <summary>
        /// The user of a token, or null when the token is unknown, expired or its user is gone.
        /// </summary>
        public UserRecord UserOfToken(string token)
        {
            if (string.IsNullOrEmpty(token) || !this.Sessions.TryGetValue(token, out var session))
                return null;

            if (session.Expiry <= DateTime.UtcNow)
            {
                this.Sessions.Remove(token);
                return null;
            }

            return this.Users.TryGetValue(session.UserId, out var user) ? user : null;
        }

        /// <summary>
        /// Adds the settings or overwrites the ones of the same name.
        /// </summary>
        public static void MergeSettings(UserRecord user, IEnumerable<UserSetting> settings)
        {
            if (settings == null)
                return;

            foreach (var setting in settings.Where(s => !string.IsNullOrWhiteSpace(s?.Name)))
            {
                var existing = user.Settings.FirstOrDefault(s => s.Name == setting.Name);

                if (existing == null)
                    user.Settings.Add(new UserSetting { Name = setting.Name, IsActive = setting.IsActive });
                else
                    existing.IsActive = setting.IsActive;
            }
        }
    }
}
