/*
 * Plain holder for a friend row's title, subtitle and image views, as a Java object.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class FriendListItemViewHolder : Java.Lang.Object
    {
        public TextView Title { get; set; }

        public TextView SubTitle { get; set; }

        public ImageView Image { get; set; }
    }
}
