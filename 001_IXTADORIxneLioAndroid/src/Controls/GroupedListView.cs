/*
 * An MvvmCross list view that uses a new GroupedListViewAdapter when inflated from XML. The second
 * constructor passes the adapter to the base and also assigns it to Adapter when it is not null.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Android.Controls.Adapters;

namespace IXTADOR.IxneLio.Android.Controls {
    public class GroupedListView : MvxListView {
        public GroupedListView(Context context, IAttributeSet attrs) : this(context, attrs, new GroupedListViewAdapter(context)) { }

        public GroupedListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs, adapter) {
            if (adapter != null)
                Adapter = adapter;
        }
    }
}
