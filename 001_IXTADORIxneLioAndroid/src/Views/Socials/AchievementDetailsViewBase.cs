/*
 * Achievement detail fragment that inflates the detail layout with binding. Once the view exists,
 * it lets a view model implementing IItemRefreshViewModel run its EnsureUI.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
	public class AchievementDetailsViewBase : FragmentBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.achievementsdetailview, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            EnsureUI();
        }

        /// <summary>
        /// Subclasses can call this again after wiring their own views. A null or non-matching
        /// ViewModel makes it a no-op.
        /// </summary>
        protected void EnsureUI()
        {

            var vm = ViewModel as IItemRefreshViewModel;

            vm?.EnsureUI();
        }
    }
}
