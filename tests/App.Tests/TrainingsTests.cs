/*
 * Drives the app's training screens on the shared host. A free video is refused while offline,
 * then downloaded and played, and downloaded again after a playback error. A locked training stays
 * locked when the store refuses payment. A second test checks the video quality resolver on its
 * own, with the 720p camcorder profile removed. Both tests are in the "App" collection, so they
 * share one AppFixture and take turns with the other app tests.
 */
using System.Linq;
using Android.Media;
using Android.Net;
using Android.Support.V4.App;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Android.Services;
using IXTADOR.IxneLio.Android.Views;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class TrainingsTests
    {
        private readonly AppFixture app;

        public TrainingsTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void FreeTrainingVideoIsDownloadedAndPlaysWhileALockedOneStaysLocked()
        {
            // The host's error count is taken first, so the end can assert that nothing in this
            // test added an error.
            var errors = app.Host.Errors.Count;
            // Deleting any copy left by an earlier run makes the download step really fetch the
            // file.
            Mvx.Resolve<IVideoDownloadManager>().DeleteFile("beginner_03.mp4");
            app.HomeWithoutWhatsNew();

            app.Host.Tap("btn_homeView_trainWithMe");
            var list = app.Host.Screen();
            Assert.Contains("#tv_title TextView \"Check & Checkmate\"", list);
            Assert.Contains("#tv_title TextView \"The Initiative\"", list);

            app.Host.Pick("trainingListView", 1);
            Assert.Contains("#tv_title TextView \"Free\"", app.Host.Screen());
            // The connection is off only for the first download tap and comes back before the
            // assertion, so the later download and the other tests see a connected device.
            ConnectivityManager.CurrentNetwork.IsConnected = false;
            app.Host.Tap("btn_video_download");
            ConnectivityManager.CurrentNetwork.IsConnected = true;
            Assert.Contains("#message TextView \"You need an internet connection to download.\"", app.Host.Screen());
            app.Host.Tap("btn_alertView_ok");
            app.Host.Tap("btn_video_download");
            app.Host.Tap("btn_video_play");
            Assert.Matches("#MyCustomVideo CustomVideoPlayer video \"[^\"]*/Videos/beginner_03.mp4\" playing", app.Host.Screen());

            // A downloaded copy that cannot be played is downloaded again from the server when the
            // child agrees.
            app.Host.Back();
            app.Host.Pick("trainingListView", 1);
            // This does on the UI thread what a failed playback would do: it calls PlayError on
            // the view model of the top activity's one TrainingView fragment. Single throws unless
            // there is exactly one such fragment.
            app.Host.UiThread.Invoke(() => ((FragmentActivity)app.Host.Top).SupportFragmentManager.Fragments.OfType<TrainingView>().Single().ViewModel.CustomVideoViewModel.PlayError());
            app.Host.Pump();
            app.Host.Tap("btn_alertView_ok");
            app.Host.Tap("btn_video_download");
            app.Host.Tap("btn_video_play");
            Assert.Matches("#MyCustomVideo CustomVideoPlayer video \"[^\"]*/Videos/beginner_03.mp4\" playing", app.Host.Screen());

            app.Host.Back();
            // The fifth list entry is the training this test expects to be locked: no download
            // button, and a hidden play button.
            app.Host.Pick("trainingListView", 4);
            var locked = app.Host.Screen();
            Assert.Contains("#tv_title TextView \"Unlock training\"", locked);
            Assert.Contains("#btn_video_play ImageButton [gone]", locked);
            Assert.DoesNotContain("#btn_video_download", locked);

            // The store answers unpaid: the app says so and the training stays locked.
            app.Host.Tap("btn_price");
            Assert.Contains("#btn_alertView_ok", app.Host.Screen());
            app.Host.Tap("btn_alertView_ok");
            Assert.Contains("#tv_title TextView \"Unlock training\"", app.Host.Screen());
            Assert.Equal(errors, app.Host.Errors.Count);
            app.Home();
        }

        [Fact]
        public void DeviceWithoutHdGetsTheSdVideoOnce()
        {
            var resolver = new AndroidVideoQualityResolver();
            // With 720p missing from the available profiles, the device looks like it has no HD,
            // so the resolver must choose the SD variant. The finally puts the profile back for
            // the tests that follow.
            CamcorderProfile.Available.Remove(CamcorderQuality.Q720p);
            try
            {
                var sd = resolver.ResolveUrl("http://127.0.0.1:5080/videos/beginner_03.mp4");

                Assert.Equal("http://127.0.0.1:5080/videos/beginner_03.mp4_format_sd_hq", sd);
                // Resolving a URL that was already resolved gives it back unchanged, so the SD
                // suffix is added only once.
                Assert.Equal(sd, resolver.ResolveUrl(sd));
            }
            finally
            {
                CamcorderProfile.Available.Add(CamcorderQuality.Q720p);
            }
        }
    }
}
