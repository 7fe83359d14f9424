/*
 * Base for what's-new dialogs that inflates the mana layout by default. In OnViewCreated it finds
 * the dialog panel and two overlays, gets the item space GameView reports for the discovered view
 * type, and sizes both from it. For the Big type, the panel sits two item spaces up, the top
 * overlay stops two spaces short of the display height, and the second overlay stops one space
 * short. For other types, only the top overlay is resized, and the panel sits one space up.
 * Layouts must provide the ids dialog, top_overlay and overlay.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Wizard
{
    public class WhatsNewUserSectionDialogViewBase : FragmentBase, IChildView
    {
        private LinearLayout dialog;
        private View topOverlay;
        private View highlitedOverlay;
        private GameViewTypes gameViewType;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Subclasses that call base and then inflate their own layout return their own view,
            // and OnViewCreated runs on that view.
            return this.BindingInflate(Resource.Layout.dialog_whats_new_mana, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            //We change the layout so the majority of the screen is covered.

            dialog = view.FindViewById<LinearLayout>(Resource.Id.dialog);
            topOverlay = view.FindViewById(Resource.Id.top_overlay);
            // Always looked up but used only in the Big branch; for other types it keeps its
            // layout size.
            highlitedOverlay = view.FindViewById(Resource.Id.overlay);

            int dialogBottomMargin = 0;
            gameViewType = GameView.DiscoverViewType(GameView.GetItemAvailableSpace(Activity, GameViewTypes.Big), Activity);
            var delimeter = GameView.GetItemAvailableSpace(Activity, gameViewType);
            // magnometr + mana
            var params0 = new RelativeLayout.LayoutParams(dialog.LayoutParameters);
            // E.g. a 1920px display and a 150px item space: Big gives a 300px margin, a 1620px top
            // overlay and a 1770px second overlay; other types give a 150px margin and a 1770px
            // top overlay.
            if (gameViewType == GameViewTypes.Big)
            {
                dialogBottomMargin = delimeter * 2;
                //1st overlay
                topOverlay.LayoutParameters = new RelativeLayout.LayoutParams(topOverlay.LayoutParameters)
                {
                    Height = Resources.DisplayMetrics.HeightPixels - delimeter * 2
                };
                //2nd overlay
                highlitedOverlay.LayoutParameters = new RelativeLayout.LayoutParams(highlitedOverlay.LayoutParameters)
                {
                    Height = Resources.DisplayMetrics.HeightPixels - delimeter
                };
            }
            else
            {
                dialogBottomMargin = delimeter;
                topOverlay.LayoutParameters = new RelativeLayout.LayoutParams(topOverlay.LayoutParameters)
                {
                    Height = Resources.DisplayMetrics.HeightPixels - delimeter
                };
            }
            params0.BottomMargin = dialogBottomMargin;
            // align bottom
            params0.AddRule(LayoutRules.AlignParentBottom);

            // also want to center horizontally
            params0.AddRule(LayoutRules.CenterHorizontal);

            // Replacing the params makes the panel lay out again; the rules take effect only
            // because the parent is a RelativeLayout.
            dialog.LayoutParameters = params0
                ;
        }
    }
}
