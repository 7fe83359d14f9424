/*
 * A list view whose two-argument constructor, the one used when the view is inflated from layout,
 * supplies a TrainingsMvxListViewAdapter. The three-argument constructor assigns the adapter again
 * only when one is given.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using global::Android.Content;
	using global::Android.Util;
	using Cirrious.CrossCore.UI;
	using Cirrious.MvvmCross.Binding.Droid.Views;
	using IXTADOR.IxneLio.Android.Controls.Adapters;

	public class TrainingsMvxListView : MvxListView
	{
		public TrainingsMvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new TrainingsMvxListViewAdapter(context))
		{
		}

		public TrainingsMvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs, adapter)
		{
		   
			// With a null adapter, the adapter is left as the base constructor set it.
			if (adapter == null)
			{
				return;
			}

			this.Adapter = adapter;
		}
	}
}
