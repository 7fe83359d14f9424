/*
 * Shows a live challenge screen with a nested video fragment and lets the screen rotate while it
 * is open. The video container starts at full screen width with a roughly 16:9 height. On rotation
 * to landscape the navigation frame is hidden and the container fills its parent, and on return to
 * portrait the saved layout parameters are put back. Leaving the view locks the activity to
 * portrait again.
 */
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Android.Views.Fragments;
using IXTADOR.IxneLio.Shared.ViewModels;

using Orientation = Android.Content.Res.Orientation;


namespace IXTADOR.IxneLio.Android.Views {
	public class LiveChallengeView:FragmentBase<JoinLiveChallengeViewModel> {
		private LinearLayout _videoLayout;
		private FrameLayout _navigationFrame;
		/// <summary>
		/// Layout parameters captured just before going fullscreen in landscape; null until the
		/// first landscape change.
		/// </summary>
		private LinearLayout.LayoutParams _paramsNotFullscreen;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			View view = this.BindingInflate(Resource.Layout.LiveChallenge, null);
			// Sensor lets the device orientation drive rotation while this view exists;
			// OnDestroyView sets portrait back.
			Activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Sensor;
			this._videoLayout = view.FindViewById<LinearLayout>(Resource.Id.video_container);
			this._navigationFrame = view.FindViewById<FrameLayout>(Resource.Id.navigation_fragment);

			SetDescriptionText(view, Resource.Id.description, 0);
			SetDescriptionText(view, Resource.Id.info, 1);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			var videoFragment = new CustomVideoContainer();
			AddNestedFragment(Resource.Id.video_container, videoFragment, addToStack: false, tag: "plc_video");
			videoFragment.ViewModel = ViewModel.CustomVideoViewModel;

			var width = Activity.Resources.DisplayMetrics.WidthPixels;
			// Height comes from width at about 16:9: a 1080 px wide screen gives 1080 / 1.7777778
			// ≈ 607.5, which the cast truncates to 607.
			var height = (int)(width / 1.7777778f);
			var paramsNonFullscr = new LinearLayout.LayoutParams(width,
				height);
			this._videoLayout.LayoutParameters = paramsNonFullscr;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			Activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;

		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			if (newConfig.Orientation == Orientation.Landscape) {
				this._navigationFrame.Visibility = ViewStates.Gone;

				this._paramsNotFullscreen = (LinearLayout.LayoutParams) this._videoLayout.LayoutParameters;
				// Copies the saved parameters so the original object stays untouched for the
				// portrait branch to restore.
				var paramsWithMargins = new LinearLayout.LayoutParams(this._paramsNotFullscreen);
				paramsWithMargins.SetMargins(0, 0, 0, 0);
				paramsWithMargins.Height = LinearLayout.LayoutParams.MatchParent;
				paramsWithMargins.Width = LinearLayout.LayoutParams.MatchParent;
				this._videoLayout.LayoutParameters = paramsWithMargins;
			}
			else if (newConfig.Orientation == Orientation.Portrait) {
				this._navigationFrame.Visibility = ViewStates.Visible;
				// Uses the parameters saved by the landscape branch, or keeps the current ones when no
				// landscape change came first.
				if (this._paramsNotFullscreen != null)
					this._videoLayout.LayoutParameters = this._paramsNotFullscreen;
			}
		}
	}
}
