/*
 * Fragment for JoinZenroLioViewModel that shows a nested video container above a navigation frame
 * and makes the video fullscreen in landscape. OnCreateView lets the activity rotate with the
 * sensor and caches both layouts. OnViewCreated adds the video fragment, hands it the view model's
 * CustomVideoViewModel, and sizes the video area to 16:9 of the screen width. OnDestroyView locks
 * the activity to portrait again. OnConfigurationChanged uses the cached views, so it relies on
 * OnCreateView having run.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Android.Views.Fragments;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    public class ZenroLioView : FragmentBase<JoinZenroLioViewModel>
    {
        private LinearLayout _videoLayout;
        private FrameLayout _navigationFrame;

        private LinearLayout.LayoutParams _paramsNotFullscreen;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var v = this.BindingInflate(Resource.Layout.fragment_zenrolio, null);

            // The sensor orientation lets this screen rotate; OnDestroyView sets portrait again
            // when the view is torn down.
            Activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Sensor;
            _videoLayout = v.FindViewById<LinearLayout>(Resource.Id.VideoLayout);
            _navigationFrame = v.FindViewById<FrameLayout>(Resource.Id.navigation_frame);

            return v;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var videoFragment = new CustomVideoContainer();
            // The container is the video layout cached in OnCreateView; the fragment receives its
            // view model right after it is added.
            AddNestedFragment(Resource.Id.VideoLayout, videoFragment, false, "wq_video");

            videoFragment.ViewModel = ViewModel.CustomVideoViewModel;

            int width = Activity.Resources.DisplayMetrics.WidthPixels;
            // 1.7777778 is 16/9; e.g. a 1080px-wide screen gives 1080 / 1.7777778 ≈ 607.5,
            // truncated to a 607px-tall video area.
            int height = (int)(width / 1.7777778f);
            LinearLayout.LayoutParams parameters = new LinearLayout.LayoutParams(width, height);
            _videoLayout.LayoutParameters = parameters;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Runs after the base teardown and sets portrait, whatever orientation was requested
            // before the fragment.
            Activity.RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            if (newConfig.Orientation == global::Android.Content.Res.Orientation.Landscape)
            {
                // Gone, unlike Invisible, frees the frame's space so the video can fill the
                // screen.
                _navigationFrame.Visibility = ViewStates.Gone;
                // Saves the 16:9 parameters so portrait can restore them; a portrait change before
                // any landscape one keeps the current parameters.
                _paramsNotFullscreen = (LinearLayout.LayoutParams)_videoLayout.LayoutParameters;
                // Built as a copy, so the saved 16:9 object stays unchanged for the portrait
                // restore.
                LinearLayout.LayoutParams paramsFullscreen = new LinearLayout.LayoutParams(_paramsNotFullscreen);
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
