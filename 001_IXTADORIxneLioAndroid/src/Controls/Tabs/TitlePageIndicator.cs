/*
 * Draws the page titles in equal slots across the view, underlines the current page's slot and
 * moves the pager to a slot when a finger lifts on it. SetViewPager registers this view as the
 * pager's page-change listener, and each callback is passed on to an optional second listener.
 * _currentPage mirrors the pager's page. SetCurrentItem writes to the pager, so a pager must be
 * set before it is called.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Controls.Tabs
{
	/// <summary>
	/// Row of page titles over a ViewPager; the current page's title is underlined and a tap on
	/// a title moves the pager to its page.
	/// </summary>
	public class TitlePageIndicator : View, IPageIndicator
	{
		private ViewPager _viewPager;
		private ViewPager.IOnPageChangeListener _listener;
		private int _currentPage;
		private readonly Paint _paintText = new Paint { Flags = PaintFlags.AntiAlias, Color = Color.White };
		private readonly Paint _paintUnderline = new Paint { Color = Color.White };

		/// <summary>
		/// Raised with the position of the newly selected page.
		/// </summary>
		public event EventHandler<int> PageSelected;

		public TitlePageIndicator(Context context) : this(context, null)
		{
		}

		public TitlePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// Sizes scale with screen density: at a density of 2 the text is 30 px and the
			// underline 4 px.
			_paintText.TextSize = 15 * context.Resources.DisplayMetrics.Density;
			_paintUnderline.StrokeWidth = 2 * context.Resources.DisplayMetrics.Density;
		}

		public void SetViewPager(ViewPager view)
		{
			// Setting the same pager again does nothing; a new pager first clears the old pager's
			// listener.
			if (_viewPager == view)
				return;
			if (_viewPager != null)
				_viewPager.SetOnPageChangeListener(null);
			_viewPager = view;
			_viewPager.SetOnPageChangeListener(this);
			Invalidate();
		}

		public void SetViewPager(ViewPager view, int initialPosition)
		{
			SetViewPager(view);
			SetCurrentItem(initialPosition);
		}

		public void SetCurrentItem(int item)
		{
			_viewPager.CurrentItem = item;
			_currentPage = item;
			Invalidate();
		}

		public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener)
		{
			_listener = listener;
		}

		public void NotifyDataSetChanged()
		{
			Invalidate();
		}

		public void OnPageScrollStateChanged(int state)
		{
			_listener?.OnPageScrollStateChanged(state);
		}

		public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
		{
			_listener?.OnPageScrolled(position, positionOffset, positionOffsetPixels);
		}

		public void OnPageSelected(int position)
		{
			_currentPage = position;
			Invalidate();
			_listener?.OnPageSelected(position);
			PageSelected?.Invoke(this, position);
		}

		/// <summary>
		/// Zero while no pager or adapter is set, so drawing and touch handling stop early.
		/// </summary>
		private int Count => _viewPager?.Adapter?.Count ?? 0;

		/// <summary>
		/// The pager's adapter must be an ITitleProvider.
		/// </summary>
		private string GetTitle(int position)
		{
			return ((ITitleProvider)_viewPager.Adapter).GetTitle(position);
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			var count = Count;
			if (count == 0)
				return;

			// Every title gets an equal share of the width.
			float tabWidth = (float)Width / count;
			for (int i = 0; i < count; i++)
			{
				var title = GetTitle(i) ?? string.Empty;
				var bounds = new Rect();
				_paintText.GetTextBounds(title, 0, title.Length, bounds);
				// Example: width 300 and 3 pages give 100 px slots, so a 40 px wide title in slot
				// 1 starts at x = 100 + 30 = 130.
				canvas.DrawText(title, i * tabWidth + (tabWidth - bounds.Width()) / 2, (Height + bounds.Height()) / 2f, _paintText);
			}

			// Raised by half the stroke width so the whole line stays inside the view.
			canvas.DrawLine(_currentPage * tabWidth, Height - _paintUnderline.StrokeWidth / 2, (_currentPage + 1) * tabWidth, Height - _paintUnderline.StrokeWidth / 2, _paintUnderline);
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			var count = Count;
			if (count == 0)
				return false;

			if (e.Action == MotionEventActions.Up)
			{
				// Example: x = 250 on a width of 300 with 3 pages gives slot 2.
				int page = (int)(e.GetX() / ((float)Width / count));
				if (page >= 0 && page < count && page != _currentPage)
					SetCurrentItem(page);
			}
			// Every event is claimed while pages exist, so the view keeps receiving the gesture
			// until the finger lifts.
			return true;
		}
	}
}
