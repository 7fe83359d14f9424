/*
 * An identity from an outside login, tagged with a login type. Load takes that type from the
 * caller before filling the base fields from storage, since nothing here reads it back from
 * storage.
 */
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ThirdPartyUserIdentity : UserIdentity
    {
        public string LoginType { get; private set; }

        public static ThirdPartyUserIdentity Load(IKeyValueStore storage, string identityType)
        {
            var identity = new ThirdPartyUserIdentity(identityType);
            identity.LoadInternal(storage);
            return identity;
        }

        private ThirdPartyUserIdentity(string loginType)
        {
            LoginType = loginType;
        }

        public ThirdPartyUserIdentity(string id, string authId, string authToken, string loginType)
            : base(id, authId, authToken)
        {
            LoginType = loginType;
        }
    }
}
