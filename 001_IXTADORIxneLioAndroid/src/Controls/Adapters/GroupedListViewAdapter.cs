/*
 * Menu list adapter that shows each ListItem as a header row or a menu row depending on IsHeader.
 */
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class GroupedListViewAdapter : MvxAdapter
    {
        public GroupedListViewAdapter(Context context) : base(context)
        {
        }

        public GroupedListViewAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var listItem = dataContext as ListItem;
            if (listItem != null)
            {
                // Every ListItem gets one of these two layouts, so the list's own item template
                // only applies to items of other classes.
                templateId = listItem.IsHeader ? Resource.Layout.ItemMenuHeader : Resource.Layout.ItemMenu;
            }
            return base.GetBindableView(convertView, dataContext, templateId);
        }
    }
}
