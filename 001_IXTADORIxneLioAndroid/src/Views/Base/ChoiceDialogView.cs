/*
 * Base for dialog fragments where each subclass supplies the layout id. OnCreateView inflates that
 * layout with MvvmCross binding, passes the ok and close button ids to SetSameHeightAsView, passes
 * the message text id to SetDescriptionText, and returns the view.
 */
using Android.Content.PM;

using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Shared.UI.Views;

using Fragment = Android.Support.V4.App.Fragment;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Android.Views.Base
{
    public abstract class ChoiceDialogView : FragmentBase, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(this.LayoutResource(), null);
            this.SetSameHeightAsView<Button>(view, Resource.Id.ok_button, Resource.Id.close_button);

            this.SetDescriptionText(view, Resource.Id.message_text);
            return view;
        }

        /// <summary>
        /// Layout resource id that OnCreateView inflates. It is read every time the view is
        /// created.
        /// </summary>
        public abstract int LayoutResource();
    }
}
