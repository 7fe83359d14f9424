// Stands in for the game's server: the video storage that the app downloads its training and
// introduction videos from.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// A stored video: its file name, the password it is protected with ("" for none) and its
    /// bytes.
    /// </summary>
    public class VideoRecord
    {
        public string FileName { get; set; }

        public string Password { get; set; }

        public byte[] Bytes { get; set; }
    }

    /// <summary>
    /// GET /videos/{fileName}: the video of each training in the catalogue (file name and password
    /// from its metadata) and the app's own videos (about me, live challenge, ZenroLio). Every video
    /// is a tiny placeholder file. The videos need no app key; a protected one needs
    /// "Authorization: Basic base64(":" + password)", as the app's download manager sends it.
    /// The "_format_sd_hq" ending that the app adds on devices without HD asks for the same video.
    /// </summary>
    public static class VideoStorage
    {
        public const string PathPrefix = "/videos";

        const string SdSuffix = "_format_sd_hq";

        /// <summary>
        /// The start of an MP4 file (an "ftyp" box) and nothing more.
        /// </summary>
        static readonly byte[] Placeholder =
        {
            0, 0, 0, 24, (byte)'f', (byte)'t', (byte)'y', (byte)'p', (byte)'i', (byte)'s', (byte)'o', (byte)'m',
            0, 0, 2, 0, (byte)'i', (byte)'s', (byte)'o', (byte)'m', (byte)'m', (byte)'p', (byte)'4', (byte)'1'
        };

        static readonly string[] AppVideos = { "aboutme.mp4", "plc.mp4", "wq.mp4" };

        public static readonly IReadOnlyDictionary<string, VideoRecord> Videos = Load();

        static Dictionary<string, VideoRecord> Load()
        {
            var videos = AppVideos.ToDictionary(name => name, name => new VideoRecord { FileName = name, Password = "", Bytes = Placeholder });

            foreach (var product in Products.Catalogue.Where(p => p.ProductTypeId == ProductType.TrainingVideo))
            {
                using (var metadata = JsonDocument.Parse(product.Metadata))
                {
                    var fileName = metadata.RootElement.GetProperty("videoFilename").GetString();
                    var password = metadata.RootElement.TryGetProperty("password", out var value) ? value.GetString() : "";
                    videos[fileName] = new VideoRecord { FileName = fileName, Password = password ?? "", Bytes = Placeholder };
                }
            }

            return videos;
        }

        public static void Map(WebApplication app, Store store)
        {
            app.MapGet(PathPrefix + "/{fileName}", (HttpContext context, string fileName) => Video(context, fileName));
        }

        /// <summary>
        /// The video's bytes; 404 NotFound for an unknown file, 401 Unauthorized when the password
        /// is missing or wrong.
        /// </summary>
        static IResult Video(HttpContext context, string fileName)
        {
            if (fileName.EndsWith(SdSuffix, StringComparison.Ordinal))
                fileName = fileName.Substring(0, fileName.Length - SdSuffix.Length);

            if (!Videos.TryGetValue(fileName, out var video))
                return Http.Plain(StatusCodes.Status404NotFound, "NotFound");

            if (video.Password != "" && context.Request.Headers.Authorization.ToString() != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(":" + video.Password)))
                return Http.Plain(StatusCodes.Status401Unauthorized, "Unauthorized");

            return Results.Bytes(video.Bytes, "video/mp4");
        }
    }
}
