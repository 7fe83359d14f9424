/*
 * Fragment for the achievements list, typed to AchievementsListViewModel. It returns the
 * social_achievements_list layout inflated through MvvmCross binding, so the layout's bindings
 * resolve against that view model.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
	public class AchievementsListView: FragmentBase<AchievementsListViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            return this.BindingInflate(global::IXTADOR.IxneLio.Android.Resource.Layout.social_achievements_list, null);
        }
    }
}
