/*
 * Stores a username-and-password identity on top of the shared identity fields. Save writes the
 * base fields first, then the username, password and expiry text. Load fills an empty instance
 * through LoadInternal, which reads the same keys back. IsValid adds an expiry margin before
 * deferring to the base check.
 */
using System;
using System.Globalization;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class BasicUserIdentity : UserIdentity
    {
        /// <summary>
        /// F digits drop trailing zeros, and K writes Z for UTC, an offset for local, or nothing
        /// for unspecified.
        /// </summary>
        private const string TokenExpirationDateFormat = "yyyy-MM-ddTHH:mm:ss.FFFFFFFK";

        public static UserIdentity Load(IKeyValueStore storage)
        {
            var identity = new BasicUserIdentity();
            identity.LoadInternal(storage);
            return identity;
        }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public DateTime TokenExpirationTime { get; private set; }

        public override string DisplayName
        {
            get { return Username; }
        }

        public override bool IsValid
        {
            get
            {
                // Fails 10 days early: a token expiring in 9 days is invalid, while one at exactly
                // 10 passes on to the base check.
                if (TokenExpirationTime < DateTime.UtcNow + TimeSpan.FromDays(10))
                    return false;

                return base.IsValid;
            }
        }

        public BasicUserIdentity(string id, string authId, string authToken, string username, string password, DateTime tokenExpirationTime)
            : base(id, authId, authToken)
        {
            Username = username;
            Password = password;
            TokenExpirationTime = tokenExpirationTime;
        }

        private BasicUserIdentity()
        {
        }

        public override void Save(IKeyValueStore secureStorage)
        {
            base.Save(secureStorage);
            secureStorage.Set("KeychainUsername", Username);
            secureStorage.Set("KeychainPassword", Password);
            secureStorage.Set("KeychainMSAuthTokenExpiryDate", TokenExpirationTime.ToString(TokenExpirationDateFormat, CultureInfo.InvariantCulture));
        }

        protected override void LoadInternal(IKeyValueStore storage)
        {
            base.LoadInternal(storage);
            Username = storage.Get("KeychainUsername");
            Password = storage.Get("KeychainPassword");

            // Throws when the key is absent or its text does not match the format Save writes.
            var tokenDate = DateTime.ParseExact(storage.Get("KeychainMSAuthTokenExpiryDate"), TokenExpirationDateFormat, CultureInfo.InvariantCulture);

            // Text ending in Z or an offset parses as local time, so it is turned back into UTC to
            // match the UtcNow comparison in IsValid.
            if (tokenDate.Kind == DateTimeKind.Local)
                tokenDate = tokenDate.ToUniversalTime();

            TokenExpirationTime = tokenDate;
        }
    }
}
