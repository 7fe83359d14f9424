/*
 * Child dialog that inflates the what's-new layout. Once the view exists, it pins the dialog panel
 * to the bottom of its parent, centred, above a margin taken from GameView sizes. The margin is
 * twice the item space when the discovered view type is Big, and once otherwise.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Wizard
{
    public class WhatsNewDialogView : FragmentBase, IChildView
    {
        /// <summary>
        /// The layout's dialog panel; it must sit in a RelativeLayout, because its params are
        /// rebuilt as RelativeLayout.LayoutParams with relative rules.
        /// </summary>
        private LinearLayout dialog;
        private GameViewTypes gameViewType;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.dialog_whats_new, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            //We change the layout so the majority of the screen is covered.

            dialog = view.FindViewById<LinearLayout>(Resource.Id.dialog);

            int dialogBottomMargin = 0;
            // The view type comes from GameView, given the Big type's item space; delimeter is the
            // item space for the type it returns.
            gameViewType = GameView.DiscoverViewType(GameView.GetItemAvailableSpace(Activity, GameViewTypes.Big), Activity);
            var delimeter = GameView.GetItemAvailableSpace(Activity, gameViewType);
            // magnometr + mana
            var params0 = new RelativeLayout.LayoutParams(dialog.LayoutParameters);
            // E.g. a 120px item space gives a 240px bottom margin for Big and a 120px margin for
            // any other type.
            if (gameViewType == GameViewTypes.Big)
            {
                dialogBottomMargin = delimeter * 2;
            }
            else
            {
                dialogBottomMargin = delimeter;
            }
            params0.BottomMargin = dialogBottomMargin;
            // align bottom
            params0.AddRule(LayoutRules.AlignParentBottom);

            // also want to center horizontally
            params0.AddRule(LayoutRules.CenterHorizontal);

            // Assigning new params makes the panel lay out again; copying the old params first
            // keeps its width and height.
            dialog.LayoutParameters = params0
                ;
        }
    }
}
