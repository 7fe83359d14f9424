/*
 * Friends pager with a different page order: Followers or Platform opens page 0 and Invite opens
 * page 1. Following, and any other value, leaves the current page as it is. The typed ViewModel is
 * used directly, so no cast is needed.
 */
using Android.Views;
using Android.Widget;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Controls.Tabs;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;
using Square.Picasso;
using Android.Support.V4.App;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class UserFriendsView : FriendsViewBase<UserFriendsViewModel>
    {
        protected override void SetDefaultPage()
        {
            if (ViewModel.InitialView == FriendsViewType.Followers
                || ViewModel.InitialView == FriendsViewType.Platform)
            {
                pager.CurrentItem = 0;
                return;
            }

            if (ViewModel.InitialView == FriendsViewType.Invite)
            {
                pager.CurrentItem = 1;
                return;
            }
        }
    }
    
}
