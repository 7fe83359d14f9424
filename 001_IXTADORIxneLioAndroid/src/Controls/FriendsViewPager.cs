/*
 * A ViewPager backed by a FriendsPagerAdapter. ItemsSource is forwarded to the adapter, and the
 * shadowing Adapter property carries the current items over when the adapter is replaced.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Cirrious.MvvmCross.Binding.Attributes;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using System.Collections;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class FriendsViewPager : ViewPager
	{
		public FriendsViewPager(Context context, IAttributeSet attrs) : this(context, attrs, new FriendsPagerAdapter(context))
		{
		}

		public FriendsViewPager(Context context, IAttributeSet attrs, FriendsPagerAdapter adapter) : base(context, attrs)
		{
			this.Adapter = adapter;
			// Keeps three pages on each side of the current one in memory.
			OffscreenPageLimit = 3;
		}

		public new FriendsPagerAdapter Adapter
		{
			get => base.Adapter as FriendsPagerAdapter;
			// Reassigning the current adapter does nothing. A new adapter receives the old
			// adapter's ItemsSource before it is installed, so bound pages survive the swap.
			set
			{
				var adapter = Adapter;
				if (adapter == value)
				{
					return;
				}
				if (adapter != null && value != null)
				{
					value.ItemsSource = adapter.ItemsSource;
				}
				base.Adapter = value;
			}
		}

        protected override void OnPageScrolled(int position, float offset, int offsetPixels)
        {
            base.OnPageScrolled(position, offset, offsetPixels);
        }

        /// <summary>
        /// MvvmCross sets this to null when bindings are cleared. Both accessors read or write the
        /// current adapter.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get
            {
                return Adapter.ItemsSource;
            }
            set
            {
                this.Adapter.ItemsSource = value;
            }
        }
    }
}
