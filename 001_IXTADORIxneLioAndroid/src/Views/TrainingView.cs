/*
 * Shows a training video in a nested fragment sized to the screen width and lets it fill the
 * screen in landscape. While the view exists the activity follows the sensor orientation, and
 * OnDestroyView sets it back to portrait. OnConfigurationChanged hides the navigation frame and
 * stretches the video in landscape, then shows the frame and restores the saved size in portrait.
 */
namespace IXTADOR.IxneLio.Android.Views
{
    using global::Android.Content.Res;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Widget;
    using Fragments;
    using IXTADOR.IxneLio.Android.Views.Base;
    using IXTADOR.IxneLio.Shared.ViewModels;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Orientation = global::Android.Content.PM.ScreenOrientation;

    public class TrainingView : FragmentBase<TrainingViewModel>
    {
        LinearLayout _videoLayout;
        FrameLayout _navigationFrame;

        LinearLayout.LayoutParams _paramsNotFullscreen;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.TrainigView, null);
            // Orientation follows the sensor only while this view exists; OnDestroyView resets it
            // to portrait.
            Activity.RequestedOrientation = Orientation.Sensor;
            _videoLayout = view.FindViewById<LinearLayout>(Resource.Id.videoLayout);
            _navigationFrame = view.FindViewById<FrameLayout>(Resource.Id.navigation);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var customVideoContainer = new CustomVideoContainer();
            var customVideoViewModel = ViewModel.CustomVideoViewModel;
            AddNestedFragment(Resource.Id.videoLayout, customVideoContainer, false, "customVideo");
            // The container gets TrainingViewModel's CustomVideoViewModel right after being added
            // under the "customVideo" tag.
            customVideoContainer.ViewModel = customVideoViewModel;

            var width = Activity.Resources.DisplayMetrics.WidthPixels;
            // The height is the width divided by 1.7777778 and truncated, so a 1080 px width gives
            // 607 px.
            var height = (int)(width / 1.7777778f);
            var layoutParams = new LinearLayout.LayoutParams(width, height);
            _videoLayout.LayoutParameters = layoutParams;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            Activity.RequestedOrientation = Orientation.Portrait;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            if (newConfig.Orientation == global::Android.Content.Res.Orientation.Landscape)
            {
                _navigationFrame.Visibility = ViewStates.Gone;
                // The portrait params are saved here so the portrait branch can restore them;
                // entering portrait without a landscape first keeps the current parameters.
                _paramsNotFullscreen = (LinearLayout.LayoutParams)_videoLayout.LayoutParameters;
                var newParams = new LinearLayout.LayoutParams(_paramsNotFullscreen);
                newParams.SetMargins(0, 0, 0, 0);
                // -1 is Android's match-parent value, so with the margins cleared the video fills
                // its parent.
                newParams.Height = -1;
                newParams.Width = -1;
                _videoLayout.LayoutParameters = newParams;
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
