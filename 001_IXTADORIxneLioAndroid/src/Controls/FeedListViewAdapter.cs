/*
 * An MvvmCross list adapter that picks a row layout per item. FeedItemRow items with IsHeader set
 * use the header layout, and all other FeedItemRow items use the normal row layout.
 */
using Android.Content;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Shared.Model;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class FeedListViewAdapter : MvxAdapter
    {
        public FeedListViewAdapter(Context context) : base(context)
        {
        }

        public FeedListViewAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            // Items that are not FeedItemRow produce no view.
            if (!(dataContext is FeedItemRow feedItem))
            {
                return null;
            }

            // The templateId passed in is replaced, so any item template set on the list has no
            // effect here.
            int resourceId = feedItem.IsHeader ? Resource.Layout.feed_header_row : Resource.Layout.feed_normal_row;
            var view = base.GetBindableView(convertView, dataContext, resourceId);
            return view;
        }
    }
}
