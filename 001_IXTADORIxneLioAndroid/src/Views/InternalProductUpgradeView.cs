/*
 * Fragment for the internal product upgrade screen, marked AnimateBottomUp and IChildView. It only
 * binding-inflates its layout and shows what that bound layout defines.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    [AnimateBottomUp]
    public class InternalProductUpgradeView : FragmentBase, IChildView
    {
        #region Platform specific code

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded. The binding-inflated layout is returned instead, left
            // unattached because the parent is null.
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.InternalProductUpgradeView, null);
        }
        #endregion
    }
}
