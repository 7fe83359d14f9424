// Stands in for the game's server: the host, the app-key check and the route files.
using System;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace GameServer
{
    /// <summary>
    /// Listens on http://127.0.0.1:5080 unless --urls says otherwise (loopback addresses only).
    /// Every request except the served images and videos must carry "Authorization: Basic &lt;AppKey&gt;",
    /// the raw key of the app's configuration ("local-app-key"; --AppKey=... changes it).
    /// </summary>
    public static class Program
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        public const string DefaultAppKey = "local-app-key";

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var urls = builder.Configuration["urls"] ?? DefaultUrl;

            foreach (var url in urls.Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                var host = new Uri(url.Trim()).Host.Trim('[', ']');
                if (host != "localhost" && !(IPAddress.TryParse(host, out var address) && IPAddress.IsLoopback(address)))
                    throw new ArgumentException($"Only loopback addresses are served, not {url}");
            }

            builder.WebHost.UseUrls(urls);

            var app = builder.Build();
            var appKey = app.Configuration["AppKey"] ?? DefaultAppKey;
            var store = new Store();

            app.Use(async (context, next) =>
            {
                if (!context.Request.Path.StartsWithSegments("/images")
                    && !context.Request.Path.StartsWithSegments(VideoStorage.PathPrefix)
                    && context.Request.Headers.Authorization.ToString() != "Basic " + appKey)
                {
                    await Http.Plain(StatusCodes.Status401Unauthorized, "InvalidAppKey").ExecuteAsync(context);
                    return;
                }

                await next(context);
            });

            Account.Map(app, store);
            Products.Map(app, store);
            Devices.Map(app, store);
            VideoStorage.Map(app, store);
            Events.Map(app, store);
            HighScores.Map(app, store);
            Social.Map(app, store);
            Games.Map(app, store);
            Shop.Map(app, store);

            app.Run();
        }
    }
}
