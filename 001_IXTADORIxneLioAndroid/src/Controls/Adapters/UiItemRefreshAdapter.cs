/*
 * List adapter that calls EnsureUI on each IItemRefreshViewModel item after the base has created
 * or rebound its row view; other items are bound unchanged.
 */
using System;

using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class UiItemRefreshAdapter : MvxAdapter
    {
        public UiItemRefreshAdapter(Context context) : base(context)
        {
        }

        public UiItemRefreshAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected UiItemRefreshAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
			var itemModel = dataContext as IItemRefreshViewModel;

            // EnsureUI runs after binding and again every time a row is fetched, including on
            // scroll, so it can run many times for one item.
            var view = base.GetBindableView(convertView, dataContext, templateId);

            if (itemModel != null)
            {
                itemModel.EnsureUI();
            }

            return view;
        }
    }
}
