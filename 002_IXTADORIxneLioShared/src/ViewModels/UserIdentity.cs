/*
 * Keeps the signed-in user's identity and moves it to and from a key-value store. Save writes the
 * login type and the Id, AuthId and AuthToken values under fixed keys. The static Load reads the
 * login type back and hands the store to the matching subclass loader, while LoadInternal reads
 * those same keys into the properties. Authorize puts the token into the ConnectionManager header,
 * and identities compare equal by Id.
 */
using System;

using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Storage;
using Xamarin;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public abstract class UserIdentity : IUserIdentity, IEquatable<UserIdentity>
    {
        /// <summary>
        /// safes current session data
        /// </summary>
        /// <param name="secureStorage"></param>
        public virtual void Save(IKeyValueStore secureStorage)		
        {
            // The login type stored here is what Load later switches on, so the strings written
            // must match its cases.
            if (this is BasicUserIdentity)
            {
                secureStorage.Set("KeyLoggedInType", "LoginTypeBasic");
                CurrentLoginType = "LoginTypeBasic";
            }
            else
            {
                // Any identity that is not a BasicUserIdentity is read as a
                // ThirdPartyUserIdentity, and its own LoginType is stored, for example
                // "LoginTypeGoogle".
                var tpIdentity = ((ThirdPartyUserIdentity)this);
                secureStorage.Set("KeyLoggedInType", tpIdentity.LoginType);
                CurrentLoginType = tpIdentity.LoginType;
            }

            secureStorage.Set("KeychainGameCenterUserId", Id);
            secureStorage.Set("KeychainMSAuthId", AuthId);
            secureStorage.Set("KeychainMSAuthToken", AuthToken);
        }

        /// <summary>
        /// Loads last user session from persisted storage
        /// </summary>
        /// <param name="storage"></param>
        /// <returns></returns>
        public static IUserIdentity Load(IKeyValueStore storage)
        {
            // key value store (userpreferences or android preferences
            var loginType = storage.Get("KeyLoggedInType");

            // An absent or unrecognised login type matches no case and ends in null, so no session
            // is restored.
            switch (loginType)
            {
                case "LoginTypeBasic":
                    return BasicUserIdentity.Load(storage);

                case "LoginTypeFacebook":
                case "LoginTypeGoogle":
                case "LoginTypeTwitter":
                    return ThirdPartyUserIdentity.Load(storage, loginType);
            }


            if (loginType == "LoginTypeBasic")
                return BasicUserIdentity.Load(storage);

            return null;
        }

        /// <summary>
        /// Authorize ConnectionManger with stored token values
        /// </summary>
        public void Authorize()
        {
            // The token is applied only to the public access level.
            ConnectionManager.GetInstance().SetAuthenticationHeader(AuthAccessLevel.AL_PUBLIC, AuthToken);
        }

        public string Id { get; private set; }
        public virtual string DisplayName
        {
            get { return Id; }
        }
        public virtual bool IsValid { get { return true; } }

        /// <summary>
        /// Microsoft Authorization External Id
        /// </summary>
        public string AuthId { get; private set; }

        public string AuthToken { get; private set; }
        public string CurrentLoginType { get; set; }

        /// <summary>
        /// InternalLoad override
        /// </summary>
        /// <param name="storage"></param>
        protected virtual void LoadInternal(IKeyValueStore storage)
        {
            // These keys mirror those written by Save, so renaming a key on only one side stops
            // the session from being restored.
            Id = storage.Get("KeychainGameCenterUserId");
            AuthId = storage.Get("KeychainMSAuthId");
            AuthToken = storage.Get("KeychainMSAuthToken");                       
            CurrentLoginType = storage.Get("KeyLoggedInType");
        }

        /// <summary>
        /// Internal Ctor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="authId"></param>
        /// <param name="authToken"></param>
        protected UserIdentity(string id, string authId, string authToken)
        {
            Id = id;
            AuthId = authId;
            AuthToken = authToken;
        }

        /// <summary>
        /// internal ctor
        /// </summary>
        protected UserIdentity()
        {
        }

        public bool Equals(UserIdentity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Id, other.Id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The runtime types must match exactly, so a basic and a third-party identity with the
            // same Id are unequal here, even though the typed Equals above compares only Id.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((UserIdentity) obj);
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, which fits string.Equals treating two null Ids as equal.
            return (Id != null ? Id.GetHashCode() : 0);
        }

        public static bool operator ==(UserIdentity left, UserIdentity right)
        {
            // Object.Equals returns true for two nulls, false when only one is null, and otherwise
            // calls the override above, so == also requires matching runtime types.
            return Equals(left, right);
        }

        public static bool operator !=(UserIdentity left, UserIdentity right)
        {
            return !Equals(left, right);
        }
    }
}
