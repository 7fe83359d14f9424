/*
 * Inflates the WinView layout with data binding after the base fragment setup. It is not an
 * IChildView, so MainView replaces the frame's current fragment with it instead of adding it on
 * top.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Android.Views
{
    public class WinView : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.WinView, null);
        }
    }
}
