/*
 * Pager adapter for the friends screens: FriendsInviteListViewModel pages use ItemInvite,
 * FriendsFollowersListViewModel pages use ItemFollower, and every other item uses ItemFollowing.
 * InstantiateItem reads the page item from a FriendsViewPager container and then builds the view
 * through the base GetView, which reads the adapter's own ItemsSource at the same position.
 */
using System;
using Android.Content;
using Android.Views;
using Java.Lang;
using Android.Support.V4.View;

using Cirrious.MvvmCross.Binding.Droid.BindingContext;

using IXTADOR.IxneLio.Shared.ViewModels.Social;
using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class FriendsPagerAdapter : BaseTextPagerAdapter
    {
        private View header;

        public FriendsPagerAdapter(Context context) : base(context)
        {
        }

        public FriendsPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context,
            bindingContext)
        {
        }

        protected override int GetTemplateId(object viewModel)
        {            
            // No item yields 0, so the InvalidOperationException in GetBindableView is never
            // reached from here.
            if (viewModel is FriendsInviteListViewModel)
				return Resource.Layout.ItemInvite;
			
            if (viewModel is FriendsFollowersListViewModel)
                return Resource.Layout.ItemFollower;

            return Resource.Layout.ItemFollowing;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The container must be a FriendsViewPager, because it is used without a null check.
            FriendsViewPager viewPager = container as FriendsViewPager;

            object itemModel = viewPager.ItemsSource.ElementAt(position); 

            int id = GetTemplateId(itemModel);
            View view = this.GetView(position, convertView: null, parent: container, templateId: id > 0 ? id : 0);
            container.AddView(view);
            return view;
        }
    }
}
