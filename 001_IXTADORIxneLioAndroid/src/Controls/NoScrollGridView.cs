/*
 * A grid view that grows its own height to show every row instead of scrolling. It does this while
 * drawing each child. The row count is the item count divided by the columns, rounded up, and the
 * height is rows times the child's height plus the spacing between rows. For example, 7 items in 3
 * columns give 3 rows, and with 100-pixel children and 10-pixel spacing that is 320. Init, called
 * from every constructor, turns off focus and scrollbars and sets the item template.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using global::Android.Content;
	using global::Android.Graphics;
	using global::Android.Runtime;
	using global::Android.Util;
	using global::Android.Views;
	using Cirrious.MvvmCross.Binding.Droid.Views;

	public class NoScrollGridView : MvxGridView
	{
		private int currentHeight;

		void Init()
		{
			this.FocusableInTouchMode = false;
			this.Focusable = false;
			this.VerticalScrollBarEnabled = this.HorizontalScrollBarEnabled = false;
			this.ItemTemplateId = Resource.Layout.listview_item_suggestion;
		}

		private int GetCalculatedHeightBasedOnChild(View child)
		{
			int numberOfChildren = (int)Math.Ceiling((double)this.Adapter.Count / this.NumColumns);
			// This uses the height of the child being drawn, so every row is taken to be that
			// height.
			return (child.Height * numberOfChildren) + ((numberOfChildren - 1) * this.VerticalSpacing);
		}

		protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
		{
			var childHeight = this.GetCalculatedHeightBasedOnChild(child);
			// The height only ever grows. A smaller result, such as after items are removed,
			// leaves it unchanged.
			if (childHeight > this.currentHeight)
			{
				this.LayoutParameters.Height = this.currentHeight = childHeight;
				// The new LayoutParameters height takes effect only on the next layout pass, which
				// this call requests.
				this.RequestLayout();
			}

			return base.DrawChild(canvas, child, drawingTime);
		}

		public NoScrollGridView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			this.Init();
		}

		public NoScrollGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs, adapter)
		{
			this.Init();
		}

		protected NoScrollGridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			this.Init();
		}

		/// <summary>
		/// This keeps items from taking focus.
		/// </summary>
		public override DescendantFocusability DescendantFocusability => DescendantFocusability.BlockDescendants;

		public override bool IsScrollContainer => false;
	}
}
