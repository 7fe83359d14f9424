/*
 * Presents the View_AdsFreeUpgrade layout as a fragment, inflated with MvvmCross bindings to its
 * data context, and adds no behaviour of its own.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class AdsFreeUpgradeView : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.View_AdsFreeUpgrade, null);
        }
    }
}
