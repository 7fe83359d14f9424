/*
 * Shows a fragment screen with two training buttons and starts the chosen training when one is
 * tapped. OnCreateView inflates the bound layout, then registers the fragment itself as the click
 * listener for both buttons, so OnClick picks the action by the tapped view's id.
 */
using Android.App;
using Android.OS;
using Android.Views;

using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Fragging;

using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;

namespace IXTADOR.IxneLio.Android.Views
{
    public class TrainWithMe : FragmentBase, View.IOnClickListener
    {
        public void OnClick(View v)
        {
            // Any id other than rallara_trainer starts the tactics puzzles, so a third button
            // registered through Listen would start them too.
            if (v.Id == Resource.Id.rallara_trainer)
                v.StartRallaraTrainer();
            else
                v.StartTacticsFrenzy();
        }

        private void Listen(View view, int id)
        {
            var imageButton = view.FindViewById<TintableButton>(id);
            // If the layout has no view with this id, FindViewById returns null and no listener is
            // attached.
            imageButton?.SetOnClickListener(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated with no parent, so the container passed in is not used here.
            var view = this.BindingInflate(Resource.Layout.train_with_me, null);

            Listen(view, Resource.Id.rallara_trainer);
            Listen(view, Resource.Id.puzzles_training);

            return view;
        }
    }
}
