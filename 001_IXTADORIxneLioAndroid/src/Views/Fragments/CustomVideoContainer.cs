/*
 * Inflates the custom video layout with bindings. It then gives the CustomVideoPlayer found in it
 * the fragment's own view model, so the player and the fragment work against the same model
 * object.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Fragments
{
    public class CustomVideoContainer : FragmentBase<CustomVideoViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_rallara_custom_video, null);

            var customVideoPlayer = view.FindViewById<CustomVideoPlayer>(Resource.Id.MyCustomVideo);
            customVideoPlayer.CustomVideoViewModel = ViewModel;

            return view;
        }
    }
}
