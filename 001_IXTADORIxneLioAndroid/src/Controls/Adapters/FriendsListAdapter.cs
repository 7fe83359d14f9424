/*
 * Friends list adapter that maps each FriendsListItemViewModelBase row type to a layout: Header to
 * ItemHeader, FollowTitle to ItemFollowTitle and Friend to ItemFriend. It also reports the row
 * type as the Android view type, so the list keeps separate recycle pools per kind of row. Items
 * of other classes keep the incoming template id and report view type 0.
 */
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;
using Square.Picasso;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class FriendsListAdapter : MvxAdapter
    {
        public static readonly string PicassoTag = "picasso_friends_tag";

        public FriendsListAdapter(Context context) : base(context)
        {
        }

        public FriendsListAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected FriendsListAdapter(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override View GetBindableView(View convertView, object dataContext, int templateId)
        {
            var listItem = dataContext as FriendsListItemViewModelBase;
            if (listItem != null)
            {
                // Row types without a case keep the incoming templateId.
                switch (listItem.RowType)
                {
                    case FriendsRowType.Header:
                        templateId = Resource.Layout.ItemHeader;
                        break;
                    case FriendsRowType.FollowTitle:
                        templateId = Resource.Layout.ItemFollowTitle;
                        break;
                    case FriendsRowType.Friend:
                        templateId = Resource.Layout.ItemFriend;
                        break;
                }
            }

            return base.GetBindableView(convertView, dataContext, templateId);
        }

        public override int GetItemViewType(int position)
        {
            var itemModel = GetRawItem(position) as FriendsListItemViewModelBase;
            // Android needs a result from 0 to ViewTypeCount - 1, so the FriendsRowType values
            // cast here must lie in 0..2; items of other classes share type 0 with whichever row
            // type has that value.
            return itemModel != null ? (int)itemModel.RowType : 0;
        }

        /// <summary>
        /// Three, one for each row type mapped in GetBindableView.
        /// </summary>
        public override int ViewTypeCount => 3;

        /// <summary>
        /// Adds nothing to the base result.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = base.GetView(position, convertView, parent);

            return view;
        }
    }
}
