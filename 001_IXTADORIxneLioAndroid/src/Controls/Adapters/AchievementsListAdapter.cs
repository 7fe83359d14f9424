/*
 * Chooses the row layout for achievement list items from their RowType: Normal rows use
 * ItemAchievement and HighScore rows use ItemHeader. Items that are not IAchievementListItem, and
 * any other row type, keep the template id passed in. The UiItemRefreshAdapter base then builds or
 * rebinds the view and calls EnsureUI on refreshable items.
 */
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class AchievementsListAdapter : UiItemRefreshAdapter
    {
        public AchievementsListAdapter(Context context) : base(context)
        {
        }

        public AchievementsListAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Used by the Android runtime when it wraps an existing Java instance.
        /// </summary>
        protected AchievementsListAdapter(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var listItem = dataContext as IAchievementListItem;
            if (listItem == null)
            {
                return base.GetBindableView(convertView, dataContext, templateId);
            }

            var rowType = listItem.RowType;
            // Row types without a case leave templateId as it came in.
            switch (rowType)
            {
                case AchievementRowType.Normal:
                    templateId = Resource.Layout.ItemAchievement;
                    break;
                case AchievementRowType.HighScore:
                    templateId = Resource.Layout.ItemHeader;
                    break;
            }

            return base.GetBindableView(convertView, dataContext, templateId);

        }
    }
}
