/*
 * Shared OnViewCreated for what's-new dialogs that inflate their own layout. It finds the dialog
 * panel and the top overlay, then takes the item space GameView reports for the discovered view
 * type. It sets the overlay height to the display height minus that space. It pins the panel to
 * the bottom, centred, with that space as its bottom margin. Subclass layouts must provide views
 * with ids dialog and top_overlay inside a RelativeLayout.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Wizard
{
    public class WhatsNewMagnometerSectionDialogViewBase : FragmentBase, IChildView
    {
        private LinearLayout dialog;
        private View topOverlay;
        private GameViewTypes gameViewType;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            //We change the layout so the majority of the screen is covered.

            int dialogBottomMargin = 0;
            dialog = view.FindViewById<LinearLayout>(Resource.Id.dialog);
            topOverlay = view.FindViewById(Resource.Id.top_overlay);

            gameViewType = GameView.DiscoverViewType(GameView.GetItemAvailableSpace(Activity, GameViewTypes.Big), Activity);
            var delimeter = GameView.GetItemAvailableSpace(Activity, gameViewType);

            // magnometr + mana
            var params0 = new RelativeLayout.LayoutParams(dialog.LayoutParameters);
            dialogBottomMargin = delimeter;
            // E.g. a 1920px-tall display and a 200px item space give a 1720px overlay height and a
            // 200px bottom margin for the dialog.
            topOverlay.LayoutParameters = new RelativeLayout.LayoutParams(topOverlay.LayoutParameters)
            {
                Height = Resources.DisplayMetrics.HeightPixels - delimeter
            };


            params0.BottomMargin = dialogBottomMargin;
            // align bottom
            params0.AddRule(LayoutRules.AlignParentBottom);

            // also want to center horizontally
            params0.AddRule(LayoutRules.CenterHorizontal);

            dialog.LayoutParameters = params0;
        }
    }
}
