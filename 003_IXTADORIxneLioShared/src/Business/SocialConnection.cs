/*
 * Model of one social link from UserId to FollowedUserId, on top of BaseModel. Its status is read
 * and written through UserConnectionStatusEnumConverter.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class SocialConnection : BaseModel
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "followedUserId")]
        public string FollowedUserId { get; set; }

        [JsonProperty(PropertyName = "status")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus Status { get; set; }
    }
}
