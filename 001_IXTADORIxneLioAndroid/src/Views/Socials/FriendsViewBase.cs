/*
 * Shows friend lists as pages of a pager with a title indicator. Each page's list view model is
 * started on first selection. When the view is created, the sub view models' items are cleared and
 * the default page is chosen. That page's view model is then started on a thread-pool thread, and
 * the list's saved scroll position is restored on the UI thread. On destroy, each list's first
 * visible row is saved back into its view model. StartedViewModels holds the page indexes already
 * started, so each page starts once per view unless starting fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Controls.Tabs;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;
using Square.Picasso;
using Android.Support.V4.App;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class FriendsViewBase<TViewModel> : FragmentBase<TViewModel>
    {
        protected FriendsViewPager pager;
        private TitlePageIndicator indicator;
        private ListView followersList,
            followingList,
            inviteList;
        private Picasso picasso = Cirrious.CrossCore.Mvx.Resolve<Picasso>();
        /// <summary>
        /// Page indexes whose list view model has been started for the current view; reset in
        /// OnCreateView so that a recreated view starts its pages again.
        /// </summary>
        private List<int> StartedViewModels = new List<int>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            StartedViewModels = new List<int>();
            
            // Assumes the view model is a FriendsViewModelBase. Clearing the items here means the
            // lists refill when their pages are started again.
            foreach (var item in (ViewModel as FriendsViewModelBase).SubViewModels)
            {
                item.ItemsSource.Clear();
            }

            var result = base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.friends_view, null);

            pager = view.FindViewById<FriendsViewPager>(Resource.Id.pager);

            indicator = view.FindViewById<TitlePageIndicator>(Resource.Id.indicator);
            indicator.SetViewPager(pager);
            // The PageSelected handler is attached only after the default page is set. The
            // explicit call on the next line is what starts the first visible page.
            SetDefaultPage();
            
            indicator.PageSelected += indicator_PageSelected;
            this.indicator_PageSelected(this, pager.CurrentItem);

            // The last FriendsView fragment found is registered with the invite service, if that
            // service resolves.
            var fragment = FragmentManager.Fragments.OfType<FriendsView>().LastOrDefault();
            if (fragment != null) {
                var invites = Cirrious.CrossCore.Mvx.Resolve<IFacebookInviteService>();
                if (invites != null) {
                    invites.RegisterView<global::Android.Support.V4.App.Fragment>(fragment);
                }
            }

            return view;
        }

        private void followersList_ScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            var state = e.ScrollState;
        }

        /// <summary>
        /// Maps the initial view to a page index: Invite to 0, Followers or Platform to 1,
        /// Following to 2. Any other value leaves the pager's current page unchanged.
        /// </summary>
        protected virtual void SetDefaultPage()
        {
            if ((ViewModel as FriendsViewModelBase).InitialView == FriendsViewType.Followers
                || (ViewModel as FriendsViewModelBase).InitialView == FriendsViewType.Platform)
            {
                pager.CurrentItem = 1;
                return;
            }
            if ((ViewModel as FriendsViewModelBase).InitialView == FriendsViewType.Following)
            {
                pager.CurrentItem = 2;
                return;
            }
            if ((ViewModel as FriendsViewModelBase).InitialView == FriendsViewType.Invite)
            {
                pager.CurrentItem = 0;
                return;
            }
        }

        public override void OnDestroyView()
        {
            // The list fields are set only once ScrollListToSavedPosition has run, so a list that
            // was never found has nothing to save.
            if (followersList != null)
            {
                (ViewModel as FriendsViewModelBase).FriendsFollowersList.LastScrolledPosition = followersList.FirstVisiblePosition;
            }
            if (followingList != null)
            {
                (ViewModel as FriendsViewModelBase).FriendsFollowingList.LastScrolledPosition = followingList.FirstVisiblePosition;
            }
            if (inviteList != null)
            {
                (ViewModel as FriendsViewModelBase).FriendsInviteList.LastScrolledPosition = inviteList.FirstVisiblePosition;
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// e is the page index. For example, with InitialView Following the page index is 2: 2 is
        /// added to the list, and that page's view model is started after a 50 ms delay.
        /// </summary>
        private void indicator_PageSelected(object sender, int e)
        {
            if (StartedViewModels.Contains(e))
            {
                return;
            }

            var item = pager.Adapter.GetRawItem(e) as FriendsListViewModelBase;
            // The current list is captured, so a failure removes the index from that list even if
            // OnCreateView has since replaced StartedViewModels.
            var started = StartedViewModels;

            // The index is recorded right away on the calling thread, so repeated selections
            // before the start finishes do not queue a second start.
            StartedViewModels.Add(e);
            ThreadPool.QueueUserWorkItem(
                async (o) =>
                {
                    await Task.Delay(50);
                    if (item != null)
                    {
                        try
                        {
                            item.Start();
                            await item.StartAsync();
                        }
                        catch (Exception)
                        {
                            // The removal is posted to the main looper so the list is changed on
                            // the UI thread; selecting the page again then retries the start.
                            new Handler(Looper.MainLooper).Post(() => started.Remove(e));
                            return;
                        }

                        // Activity is null once the fragment is detached; in that case the scroll
                        // is not restored.
                        if (item != null && Activity != null)
                        {
                            Activity.RunOnUiThread(() => ScrollListToSavedPosition(e, item));
                        }
                    }
                });
        }

        /// <summary>
        /// Lists are looked up in the pager's current views, so a page that has not been created
        /// yet gives null and is skipped.
        /// </summary>
        private void ScrollListToSavedPosition(int i, FriendsListViewModelBase item)
        {
            followersList = pager.FindViewById<ListView>(Resource.Id.follower_list);
            followingList = pager.FindViewById<ListView>(Resource.Id.following_list);
            inviteList = pager.FindViewById<ListView>(Resource.Id.invite_list);

            if (item is FriendsFollowingListViewModel)
            {
                if (followingList != null)
                {
                    // SetSelectionFromTop with offset 0 places the saved row at the top of the
                    // list.
                    followingList.SetSelectionFromTop(item.LastScrolledPosition, 0);
                }
            }
            else if (item is FriendsFollowersListViewModel)
            {
                if (followersList != null)
                {
                    followersList.SetSelectionFromTop(item.LastScrolledPosition, 0);
                }
            }
            else if (item is FriendsInviteListViewModel)
            {
                if (inviteList != null)
                {
                    inviteList.SetSelectionFromTop(item.LastScrolledPosition, 0);
                }
            }

            // Each call attaches the shared handler to every list that is found.
            if (followersList != null)
            {
                followersList.ScrollStateChanged += followersList_ScrollStateChanged;
            }
            if (followingList != null)
            {
               followingList.ScrollStateChanged += followersList_ScrollStateChanged;
            }
            if (inviteList != null)
            {
                inviteList.ScrollStateChanged += followersList_ScrollStateChanged;
            }
        }
    }
    
}
