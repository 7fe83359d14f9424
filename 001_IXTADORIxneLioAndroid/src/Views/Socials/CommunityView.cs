/*
 * Hosts the community tabs: a view pager linked to a title indicator. Each page's view model
 * starts binding at most once per created view. A failed bind frees its page index so that a later
 * selection retries it.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;

using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Controls.Tabs;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using System.Collections.Generic;
using System.Threading;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class CommunityView : FragmentBase<CommunityViewModel>
    {
        private CommunityViewPager pager;
        private TitlePageIndicator indicator;

        private MvxListView inviteView;

        /// <summary>
        /// Indices of pages whose binding has started. OnCreateView resets it so a recreated view
        /// binds its pages again.
        /// </summary>
        private List<int> StartedViewModels = new List<int>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            StartedViewModels = new List<int>();
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(global::IXTADOR.IxneLio.Android.Resource.Layout.social_community, null);

            pager = view.FindViewById<CommunityViewPager>(Resource.Id.social_community_viewpager);
            indicator = view.FindViewById<TitlePageIndicator>(Resource.Id.social_tabpageindicator);
            indicator.PageSelected += indicator_PageSelected;
            indicator.SetViewPager(pager);
            pager.CurrentItem = 0;
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Binds page 0 on every resume. Once its index is recorded, later calls return at
            // once.
            indicator_PageSelected(this, 0);
        }

        void indicator_PageSelected(object sender, int e)
        {
            if (StartedViewModels.Contains(e))
                return;

            var item = pager.Adapter.GetRawItem(e) as BaseViewModel;
            if (item == null)
                return;
            // Keeps the current list, so a failure removes the index from the list that recorded
            // it even after OnCreateView has swapped in a new one.
            var started = StartedViewModels;

            // Recorded before the work is queued, so reselecting the page while BindAsync runs
            // does not start a second bind.
            StartedViewModels.Add(e);

            ThreadPool.QueueUserWorkItem(async (o) =>
            {
                try
                {
                    await item.BindAsync();
                }
                catch (Exception)
                {
                    // Removal is posted to the main looper. For example, if page 2 fails, [0, 2]
                    // becomes [0], and the next selection of page 2 binds again.
                    new Handler(Looper.MainLooper).Post(() => started.Remove(e));
                }
            });
        }
    }
}
