/*
 * Builds the pages of the shop pager, with every item using the shop_storeproduct_item layout.
 * InstantiateItem takes the item at the given position from the hosting ShopViewPager's
 * ItemsSource and inflates it. It then adds the view to the container and returns that view as the
 * page object.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Controls {
    public class ShopTextPagerAdapter : BaseTextPagerAdapter {
        public ShopTextPagerAdapter(Context context) : base(context) { }

        public ShopTextPagerAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

        protected override int GetTemplateId(object viewModel) => Resource.Layout.shop_storeproduct_item;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) {
            // The container must be a ShopViewPager; any other ViewGroup makes this cast null.
            var viewModel = (container as ShopViewPager).ItemsSource.ElementAt(position);
            var templateId = GetTemplateId(viewModel);

            var view = GetView(position, null, container, templateId > 0 ? templateId : 0);
            container.AddView(view);

            return view;
        }
    }
}
