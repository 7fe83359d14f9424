/*
 * Inflates the tab_4 layout with bindings and no parent view. It adds nothing beyond the base
 * fragment.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views.Fragments
{
    public class Tab1Fragment : Base.FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.tab_4, null);
        }
    }
}
