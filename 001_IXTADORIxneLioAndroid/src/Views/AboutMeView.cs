/*
 * Fragment for the about-me screen with a nested video container. The screen follows the sensor
 * while it is open and is forced back to portrait when its view is destroyed. On creation the
 * video wrapper is sized to the display width at 16:9. On rotation to landscape the navigation
 * frame is hidden and the video fills its parent. Back in portrait the navigation frame returns
 * along with the saved layout parameters.
 */
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Android.Views.Fragments;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    public class AboutMeView : FragmentBase<AboutMeViewModel>
    {
	    private LinearLayout _videoLayout;
	    private FrameLayout _navigationFrame;
	    private LinearLayout.LayoutParams _paramsNotFullscreen;

	    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.AboutMeSection, null);
			// Lets the screen rotate, so OnConfigurationChanged can switch the video between
			// fitted and full size.
			Activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Sensor;

			_videoLayout = view.FindViewById<LinearLayout>(Resource.Id.view_about_me_section_video_wrapper);
			_navigationFrame = view.FindViewById<FrameLayout>(Resource.Id.view_navigation_section_navigation_frame);
			return view;
        }

	    public override void OnViewCreated(View view, Bundle savedInstanceState)
	    {
		    base.OnViewCreated(view, savedInstanceState);

		    var customVideoFragment = new CustomVideoContainer();
		    // The container is added into the video wrapper under the tag "aboutMeVideo" and then
		    // given its view model from this screen's view model.
		    AddNestedFragment(Resource.Id.view_about_me_section_video_wrapper, customVideoFragment, false, "aboutMeVideo");

		    customVideoFragment.ViewModel = ViewModel.CustomVideoViewModel;

		    var displayWidth = Activity.Resources.DisplayMetrics.WidthPixels;
		    // Width divided by about 16/9: a width of 1080 gives 607.5, truncated to 607 pixels.
		    var height = (int)(displayWidth / 1.7777778f);

		    var paramsFullscreen = new LinearLayout.LayoutParams(displayWidth, height);
		    _videoLayout.LayoutParameters = paramsFullscreen;
		}

	    public override void OnDestroyView()
	    {
		    base.OnDestroyView();
		    // Undoes the sensor orientation set in OnCreateView once the screen goes away.
		    Activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;
	    }

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			if (newConfig.Orientation == global::Android.Content.Res.Orientation.Landscape)
			{
				_navigationFrame.Visibility = ViewStates.Invisible;
				// Saved so the portrait branch can restore it; before any landscape change the
				// portrait branch keeps the current parameters.
				_paramsNotFullscreen = (LinearLayout.LayoutParams)_videoLayout.LayoutParameters;

				// Copied so the saved portrait parameters stay unchanged while the copy is made
				// full size.
				var paramsFullscreen = new LinearLayout.LayoutParams(_paramsNotFullscreen);
				paramsFullscreen.SetMargins(0, 0, 0, 0);
				paramsFullscreen.Height = ViewGroup.LayoutParams.MatchParent;
				paramsFullscreen.Width = ViewGroup.LayoutParams.MatchParent;
				_videoLayout.LayoutParameters = paramsFullscreen;
			}
			else if (newConfig.Orientation == global::Android.Content.Res.Orientation.Portrait)
			{
				_navigationFrame.Visibility = ViewStates.Visible;
				if (_paramsNotFullscreen != null)
					_videoLayout.LayoutParameters = _paramsNotFullscreen;
			}
		}
	}
}
