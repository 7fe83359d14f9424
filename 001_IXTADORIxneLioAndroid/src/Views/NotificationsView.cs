/*
 * Fragment that runs the base setup and then inflates the notification layout through the binding
 * inflater. The layout gets a null parent, so the caller attaches the returned view.
 */
using Android.OS;
using Android.Util;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views
{
    public class NotificationsView : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_notification, null);
        }
    }
}
