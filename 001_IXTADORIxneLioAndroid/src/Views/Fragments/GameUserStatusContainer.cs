/*
 * Shows the player status panel and stretches its wrapper to the screen width minus the fragment
 * spacing on each side. Init runs before the view is created. It records whether the panel sits
 * inside the status scroller (Small or Medium) and keeps the shared view model from being
 * disposed. Only outside the scroller does the panel get its own background drawable.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew;

namespace IXTADOR.IxneLio.Android.Views.Fragments
{
    public class GameUserStatusContainer : FragmentBase
    {
        private bool _isInScrollView;
        private View wrapper;

        public void Init(GameViewTypes gameViewType)
        {
            this.DisposeViewModelOnDestroy = false;
            _isInScrollView = gameViewType is GameViewTypes.Small || gameViewType is GameViewTypes.Medium;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_game_user_states, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            wrapper = view.FindViewById(Resource.Id.wrapper);

            // For example, a 1080 px screen with 16 px spacing gives a 1048 px wrapper.
            wrapper.LayoutParameters.Width = (int)(view.Resources.DisplayMetrics.WidthPixels - base.Resources.GetDimension(Resource.Dimension.frag_spacing) * 2);

            base.OnViewCreated(view, savedInstanceState);
            if (!_isInScrollView)
            {
                this.View.SetBackgroundResource(Resource.Drawable.GameUserContainer);
            }
        }
    }
}
