/*
 * A VideoView driven by bindings. Only the two-argument constructor attaches a MediaController,
 * takes focus, sets a black background and raises the surface's z-order. Playback starts when
 * Stoped is set to false while VideoUrl holds a value. That sets the URI and subscribes to
 * Prepared and Error. Prepared then starts the video, and Error reports back to
 * CustomVideoViewModel. Both steps are tracked through the resolved IAppCenterTracker.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Net;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Graphics;
using Android.Media;
using Android.Views;
using IXTADOR.IxneLio.Shared.Services;
using Cirrious.CrossCore;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class CustomVideoPlayer : VideoView
	{
        private bool _visible;
        private bool _isStoped;
		/// <summary>
		/// Resolved from Mvx when each instance is constructed, whichever constructor runs.
		/// </summary>
		private readonly IAppCenterTracker appCenter = Mvx.Resolve<IAppCenterTracker>();

        public CustomVideoViewModel CustomVideoViewModel { get; set; }

        protected CustomVideoPlayer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            var context = this.Context;
        }

        public CustomVideoPlayer(Context context) : base(context)
        {
            var myContext = this.Context;
		}

        public CustomVideoPlayer(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			var mediaController = new MediaController(this.Context);
			// Anchors the playback controls to this view so they appear over the video.
			mediaController.SetAnchorView(this);
			this.SetMediaController(mediaController);
			this.RequestFocus();
			SetDefaultBackground();
			// These two z-order calls place the video surface above the window.
			SetZOrderMediaOverlay(true);
			SetZOrderOnTop(true);
        }

		private void SetDefaultBackground()
		{
			this.SetBackgroundColor(Color.Black);
		}

		public CustomVideoPlayer(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var myContext = this.Context;
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
                this.Visibility = value ? ViewStates.Visible : ViewStates.Gone;

            }
        }

        public string VideoUrl { get; set; }

        /// <summary>
        /// Setting true only records the flag and makes no playback call. VideoUrl must already be
        /// set before assigning false, or nothing happens.
        /// </summary>
        public bool Stoped
        {
            get { return _isStoped;}
            set
            {
                _isStoped = value;
                if(_isStoped || string.IsNullOrEmpty(this.VideoUrl))
                {
                    return;
                }
                // The event data is passed as the pair "url" and the current VideoUrl.
                this.appCenter?.TrackEvent(ACEvent.VideoPlay, new string[] {"url", this.VideoUrl});
                SetVideoURI(global::Android.Net.Uri.Parse(VideoUrl));
                // Removing each handler before adding it keeps repeated assignments from attaching
                // duplicate handlers. Without this, one prepare would start and track the video
                // several times.
                Error -= OnError;
                Error += OnError;
                Prepared -= OnPrepared;
                Prepared += OnPrepared;
            }
        }

        /// <summary>
        /// Runs once the media set by SetVideoURI is ready. It tracks the start, begins playback
        /// and restores the black background.
        /// </summary>
        private void OnPrepared(object sender, EventArgs args)
        {
            this.appCenter?.TrackEvent(ACEvent.VideoStart, new string[] { "url", this.VideoUrl });
            Start();
            this.SetDefaultBackground();
        }

        /// <summary>
        /// A playback error is passed to the attached view model, if there is one.
        /// </summary>
        private void OnError(object  sender, MediaPlayer.ErrorEventArgs errorEventArgs)
        {
            this.CustomVideoViewModel?.PlayError();
        }

        public override bool IsPlaying
        {
            get 
            {
                // Each read also copies the player state into CustomVideoViewModel.IsPlaying, once
                // a view model is attached.
                var isPlaying = base.IsPlaying;
                if (CustomVideoViewModel != null)
                    CustomVideoViewModel.IsPlaying = isPlaying;
                return isPlaying;
            }
        }
    }
}
