/*
 * Child fragment with bottom-up animation for the product upgrade screen. Its whole view is the
 * binding-inflated ProductUpgradeView layout.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    [AnimateBottomUp]
    public class ProductUpgradeView : FragmentBase, IChildView
    {
        #region Platform specific code
        

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is ignored. A null parent leaves the returned layout unattached, for
            // the fragment to place.
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.ProductUpgradeView, null);
        }
        #endregion
    }
}
