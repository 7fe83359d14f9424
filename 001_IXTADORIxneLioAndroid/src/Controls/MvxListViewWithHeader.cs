using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace IXTADOR.IxneLio.Android.Controls
{
	/// <summary>
	/// Bindable list view whose adapter is given by the subclass; the adapter picks the header rows
	/// from the row type of each item.
	/// </summary>
	public class MvxListViewWithHeader : MvxListView
	{
		public MvxListViewWithHeader(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs, adapter)
		{
		}
	}
}
