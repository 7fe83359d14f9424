/*
 * A bound list view that uses FeedListViewAdapter unless another adapter is passed in.
 */
using Android.Content;
using Android.Widget;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class FeedListView : MvxListView
    {
        public FeedListView(Context context, IAttributeSet attrs) : this (context, attrs, new FeedListViewAdapter(context))
        {
        }

        public FeedListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs, adapter)
        {
        }

    }
}
