/*
 * Inflates the RegisterView layout with data binding after the base fragment setup. It is an
 * IChildView, so MainView adds it over the current fragment instead of replacing it.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views
{
    public class RegisterView : FragmentBase, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.RegisterView, null);
        }
    }
}
