/*
 * A BindableLinearLayout that lays out high-score rows through HighScoresLinearlayoutAdapter
 * instead of the base adapter.
 */
using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class HighScoresLinearRepeater : BindableLinearLayout
	{
		public HighScoresLinearRepeater(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// The base constructor has already created a BindableLinearLayoutAdapter and wired it.
			// After the replacement, OnItemClick must be wired again or clicks would not reach
			// ItemClick.
			this.Adapter = new HighScoresLinearlayoutAdapter(context);
			((this.Adapter as BindableLinearLayoutAdapter)).OnItemClick = OnItemClick;
		}

		/// <summary>
		/// The adapter argument is not used here. This constructor installs a new
		/// HighScoresLinearlayoutAdapter just like the first one.
		/// </summary>
		public HighScoresLinearRepeater(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
		{
			this.Adapter = new HighScoresLinearlayoutAdapter(context);
			((this.Adapter as BindableLinearLayoutAdapter)).OnItemClick = OnItemClick;
		}
    }
}
