/*
 * A list view with a header that always uses a new FriendsListAdapter for its rows.
 */
using Android.Content;
using Android.Util;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.CrossCore;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class FriendsListView : MvxListViewWithHeader
	{
		public FriendsListView(Context context, IAttributeSet attrs) : base(context, attrs, new FriendsListAdapter(context))
		{
		}
	}
}
