/*
 * Hosts the Rallara panel and sizes its wrapper to the screen width minus the fragment spacing on
 * both sides. It pulses the speech bubble's alpha while the game view model's comment is the
 * equality one. OnViewCreated checks the current comment once. Later changes take effect only when
 * the owner calls RallaraBubbleChanged. Starting a pulse always removes the previous one first,
 * and OnDestroyView removes it too.
 */
using Android.Animation;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Fragments
{
    /// <summary>
    /// Rallara status panel. Its speech bubble pulses only while the comment key is
    /// EqualityRallaraComment.
    /// </summary>
    public class GameRallaraStatusContainer : FragmentBase
    {
        View wrapper;
        private LinearLayout bubbleWrapper;
        private AnimatorSet animSet;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The view model is handed in by GameStatusContainer, which keeps using it, so this
            // fragment must not dispose it.
            this.DisposeViewModelOnDestroy = false;

            return this.BindingInflate(Resource.Layout.fragment_game_rallara_states, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            wrapper = view.FindViewById(Resource.Id.rallara_wrapper);

            // For example, a 1080 px screen with 16 px spacing gives a 1048 px wrapper.
            wrapper.LayoutParameters.Width = (int)(view.Resources.DisplayMetrics.WidthPixels - base.Resources.GetDimension(Resource.Dimension.frag_spacing) * 2);

            bubbleWrapper = wrapper?.FindViewById<LinearLayout>(Resource.Id.bubble);

            this.RallaraBubbleChanged();

            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroyView()
        {
            this.StopBubbleAnimation();
            base.OnDestroyView();
        }

        /// <summary>
        /// Call this whenever RallaraSays changes. Other view model types are ignored.
        /// </summary>
        public void RallaraBubbleChanged()
        {
            if (this.ViewModel is GameViewModel gameViewModel)
            {
                // A null RallaraSays gives a null key, which also stops the pulse.
                if (gameViewModel.RallaraSays?.Key == "EqualityRallaraComment")
                {
                    this.InitBubbleAnimation();
                }
                else
                {
                    this.StopBubbleAnimation();
                }
            }
        }

        private void InitBubbleAnimation()
        {
            // Stopping first means repeated calls with the same key do not stack pulses, because
            // the old set is removed before animSet is replaced.
            this.StopBubbleAnimation();
            this.StartBubbleAnimation();
        }

        private void StartBubbleAnimation()
        {
            // Stays null if the bubble view is missing, and StopBubbleAnimation then does nothing.
            this.animSet = this.bubbleWrapper?.AlphaPulsate();
        }

        private void StopBubbleAnimation()
        {
            // The null check makes this a no-op when no pulse has been started.
            this.animSet?.Remove();
        }
    }
}
