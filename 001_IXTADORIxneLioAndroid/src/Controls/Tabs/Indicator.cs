using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;

using Android.Support.V4.App;

namespace IXTADOR.IxneLio.Android.Controls.Tabs
{
	/// <summary>
	/// Enum.
	/// </summary>
	public enum IndicatorStyle
    {
        /// <summary>
        /// The none.
        /// </summary>
        None = 0,
        /// <summary>
        /// The triangle.
        /// </summary>
        Triangle = 1,
        /// <summary>
        /// The underline.
        /// </summary>
        Underline = 2
    }

	/// <summary>
	/// Interface.
	/// </summary>
	public interface IPageIndicator : 
        ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Sets the view pager.
        /// </summary>
        void SetViewPager(ViewPager view);

        /// <summary>
        /// Sets the view pager.
        /// </summary>
        void SetViewPager(ViewPager view, int initialPosition);

        /// <summary>
        /// Sets the current item.
        /// </summary>
        void SetCurrentItem(int item);

        /// <summary>
        /// Sets the on page change listener.
        /// </summary>
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        /// <summary>
        /// Notifies the data set changed.
        /// </summary>
        void NotifyDataSetChanged();
    }
}
