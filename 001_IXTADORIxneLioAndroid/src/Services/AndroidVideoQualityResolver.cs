/*
 * Strips any "_format_sd_hq" suffix from a video URL, then appends it again only when the device
 * has no 720p or 1080p camcorder profile.
 */
using Android.Media;
using IXTADOR.IxneLio.Shared.Services;

namespace IXTADOR.IxneLio.Android.Services
{
    public class AndroidVideoQualityResolver : IVideoQualityResolver
    {
        /// <summary>
        /// Only a trailing suffix counts, so an already-suffixed URL is never suffixed twice.
        /// </summary>
        private string RestoreUrl(string baseUrl)
        {
            if (!baseUrl.EndsWith("_format_sd_hq"))
            {
                return baseUrl;
            }

            return baseUrl.Replace("_format_sd_hq", "");
        }

        public string ResolveUrl(string baseUrl)
        {
            baseUrl = RestoreUrl(baseUrl);
            // Camcorder profiles serve as the test for whether the device handles HD video.
            bool check720p = CamcorderProfile.HasProfile(CamcorderQuality.Q720p);
            bool check1080p = CamcorderProfile.HasProfile(CamcorderQuality.Q1080p);

            // For example, "v/clip" on a device with neither profile becomes
            // "v/clip_format_sd_hq", while a device with either profile keeps "v/clip".
            if (!check720p && !check1080p)
            {
                return $"{baseUrl}_format_sd_hq";
            }

            return baseUrl;
        }
    }
}
