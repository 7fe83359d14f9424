/*
 * Binds the StoreProductBundleUpgradeView layout after the base fragment setup. AnimateBottomUp
 * makes MainView use the dialog fade animations, and IChildView makes MainView add this fragment
 * on top of the current one.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using Android.OS;

namespace IXTADOR.IxneLio.Android.Views
{
    [AnimateBottomUp]
    public class StoreProductBundleUpgradeView : Base.FragmentBase, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.StoreProductBundleUpgradeView, null);
        }

    }
}
