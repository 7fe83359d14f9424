/*
 * Builds the home screen from View_Home, wires the mag image and any view using this fragment as
 * click listener to StartRallaraTrainer, and caps an oversized skill-level image after layout.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using Android.Widget;
using IXTADOR.IxneLio.Android.Common;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class HomeView : FragmentBase, View.IOnClickListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.View_Home, null);

			var cci = view.FindViewById<CloudinaryClickableImage>(Resource.Id.mag);
            // The image is optional in the layout; without it no click handler is set.
            if(cci != null)
                cci.OnClick = () => cci.StartRallaraTrainer();
			
			// Posted so it runs after layout, when Width values are measured instead of zero.
			view.Post(() => {
				var skillLevelImage = view.FindViewById<TintableImageButton>(Resource.Id.skillLevelImage);
                // If the image is wider than the root view, its max width is clamped to the root
                // width and layout is redone.
                if (skillLevelImage != null && skillLevelImage.Width > view.Width)
                {
                    skillLevelImage.SetMaxWidth(view.Width);
                    view.RequestLayout();
                }
			});

			return view;
        }

        public void OnClick(View v)
        {
            v.StartRallaraTrainer();
        }
    }
}
