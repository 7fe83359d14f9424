/*
 * Bundles three lists of UserConnectionResult: pending approval, user suggestions and user
 * connections.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UserConnectionsResult : ServiceResult
    {
        public UserConnectionsResult()
        {
            PendingApproval = new List<UserConnectionResult>();
            UserSuggestions = new List<UserConnectionResult>();
            // Each list is created up front, so a missing array stays empty rather than null, and
            // Json.NET fills an existing list by adding to it. These are public fields, not
            // properties, and JsonProperty still applies to them.
            UserConnections = new List<UserConnectionResult>();
        }
        [JsonProperty(PropertyName = "pendingApproval")]
        public List<UserConnectionResult> PendingApproval;

        [JsonProperty(PropertyName = "userSuggestions")]
        public List<UserConnectionResult> UserSuggestions;

        [JsonProperty(PropertyName = "userConnections")]
        public List<UserConnectionResult> UserConnections;
    }
}
