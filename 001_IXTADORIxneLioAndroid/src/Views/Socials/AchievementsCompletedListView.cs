/*
 * Fragment for the completed-achievements list, typed to CompletedAchievementsListViewModel. It
 * inflates the social_achievements_completed layout through MvvmCross binding inflation and
 * returns it as the fragment's view, with bindings resolved against that view model.
 */
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Controls.Tabs;
using Cirrious.MvvmCross.Plugins.Messenger;
using Android.Graphics;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class AchievementsCompletedListView : FragmentBase<CompletedAchievementsListViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The global-qualified path names this assembly's Resource class directly, whatever
            // the usings above bring into scope.
            return this.BindingInflate(global::IXTADOR.IxneLio.Android.Resource.Layout.social_achievements_completed, null);
        }
    }
}
