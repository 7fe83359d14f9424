using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Minimal user returned by the social login: internal Id alongside the FacebookId.
    /// </summary>
    public class FacebookLoginUser
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "facebookId")]
        public string FacebookId { get; set; }
    }

    /// <summary>
    /// Result of a Facebook login. Properties are null or false when the keys are absent, because
    /// no constructor sets defaults.
    /// </summary>
    public class FacebookLoginResult : ServiceResult
    {
        /// <summary>
        /// Returns authentication token which should be supplied for all future requests to the service.
        /// </summary>
        [JsonProperty(PropertyName = "authenticationToken")]
        public string AuthenticationToken { get; set; }

        /// <summary>
        /// An instance of the user object.
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public FacebookLoginUser User { get; set; }

        /// <summary>
        /// Determines if the login resulted in creation of a guest account or 
        /// an existing registrered user.
        /// </summary>
        [JsonProperty(PropertyName = "isRegistered")]
        public bool IsRegistered { get; set; }

        /// <summary>
        /// A list of all user settings available on the server
        /// </summary>
        [JsonProperty(PropertyName = "settingsList")]
        public List<UserSettingsResult> SettingsList { get; set; }
    }
}
