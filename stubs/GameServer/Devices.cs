// Stands in for the game's server: push-notification device registrations.
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    public class DeviceBody
    {
        public string Id { get; set; }

        public string AppId { get; set; }

        public string AppVersion { get; set; }

        public string OS { get; set; }

        public string PushPlatform { get; set; }

        public string PushTokenUri { get; set; }
    }

    public static class Devices
    {
        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/table/deviceregistration", Http.Handler(context => Register(context, store)));
        }

        /// <summary>
        /// Keeps one registration per push token (or per app id when there is no token), updated
        /// on each call and tied to the caller when a user token is sent. Nothing is pushed.
        /// </summary>
        static async Task<IResult> Register(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<DeviceBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            var pushToken = Http.Trimmed(body.PushTokenUri);
            var appId = Http.Trimmed(body.AppId);

            if (pushToken == null && appId == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, false, out var error);
                if (error != null)
                    return error;

                var device = store.Devices.Values.FirstOrDefault(d => pushToken != null ? d.PushTokenUri == pushToken : d.PushTokenUri == null && d.AppId == appId);

                if (device == null)
                {
                    device = new DeviceRecord { Id = Store.NewId() };
                    store.Devices[device.Id] = device;
                }

                device.UserId = user?.Id ?? device.UserId;
                device.AppId = appId;
                device.AppVersion = Http.Trimmed(body.AppVersion);
                device.OS = Http.Trimmed(body.OS);
                device.PushPlatform = Http.Trimmed(body.PushPlatform);
                device.PushTokenUri = pushToken;
                device.Updated = DateTime.UtcNow;

                return Http.Ok(new { id = device.Id, userId = device.UserId });
            }
        }
    }
}
