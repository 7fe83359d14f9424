/*
 * Fragment that runs the base view creation and then returns the friends_notifications_view
 * layout, inflated through MvvmCross binding.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class FriendsNotificationsView : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.friends_notifications_view, null);
        } 
    }
}
