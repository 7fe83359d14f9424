/*
 * Pager adapter for the community screens: MyStatisticsViewModel pages and unknown items use
 * ItemStatisticsList, while HighScoresListViewModel pages use ItemHighScoreMain. Pages are
 * instantiated as in the base, but the item is read from a CommunityViewPager container. After
 * each page view is created or rebound, EnsureUI is called on items that implement
 * IItemRefreshViewModel.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;

using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class CommunityPagerAdapter : BaseTextPagerAdapter
    {
        public CommunityPagerAdapter(Context context)
            : base(context)
        {
        }

        public CommunityPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected override int GetTemplateId(object viewModel)
        {
			// The fallback below uses the same layout as this statistics case, so only high score
			// lists get a different page.
			if (viewModel is MyStatisticsViewModel)
				return Resource.Layout.ItemStatisticsList;

			if (viewModel is HighScoresListViewModel)
				return Resource.Layout.ItemHighScoreMain;

            return Resource.Layout.ItemStatisticsList;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The container must be a CommunityViewPager; GetView still reads the adapter's own
            // ItemsSource at the same position.
            CommunityViewPager viewPager = container as CommunityViewPager;

            object itemModel = viewPager.ItemsSource.ElementAt(position); 

            int id = GetTemplateId(itemModel);
            View view = this.GetView(position, convertView: null, parent: container, templateId: id > 0 ? id : 0);
            container.AddView(view);
            return view;
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // EnsureUI runs after the base has bound the view to the item.
            var view = base.GetBindableView(convertView, source, templateId);
            var itemModel = source as IItemRefreshViewModel;
            if (itemModel != null)
            {
                itemModel.EnsureUI();
            }

            return view;
        }
    }
}
