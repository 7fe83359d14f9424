/*
 * The device entry sent for push registration: its app id and version, OS, push platform and token
 * address.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    /// <summary>
    /// A device registered for push notifications.
    /// </summary>
    public class DeviceRegistration : BaseModel
    {
        public string Id { get; set; }

        public string AppId { get; set; }

        public string AppVersion { get; set; }

        public string OS { get; set; }

        public string PushPlatform { get; set; }

        public string PushTokenUri { get; set; }
    }
}
