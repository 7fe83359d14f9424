/*
 * A ViewPager whose pages come from a CommunityPagerAdapter. ItemsSource is forwarded to that
 * adapter, and the shadowing Adapter property keeps the current items when the adapter is swapped.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Attributes;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using System.Collections;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class CommunityViewPager : ViewPager
	{
		public CommunityViewPager(Context context, IAttributeSet attrs) : this(context, attrs, new CommunityPagerAdapter(context))
		{

		}

		public CommunityViewPager(Context context, IAttributeSet attrs, CommunityPagerAdapter adapter) : base(context, attrs)
		{
			this.Adapter = adapter;
			// Keeps two pages on each side of the current one alive instead of recreating them
			// while swiping.
			OffscreenPageLimit = 2;
		}

		public new CommunityPagerAdapter Adapter
		{
			get => base.Adapter as CommunityPagerAdapter;
			// Assigning the same adapter again is a no-op. A replacement adapter takes over the
			// old adapter's ItemsSource before it is installed.
			set
			{
				var adapter = Adapter;
				if(adapter ==  value)
				{
					return;
				}
				if(adapter != null && value != null)
				{
					value.ItemsSource = adapter.ItemsSource;
				}
				base.Adapter = value;
			}
		}

		/// <summary>
		/// The attribute has MvvmCross set this property to null when bindings are cleared. Reads
		/// and writes go straight to the current adapter.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get
			{
				return this.Adapter.ItemsSource;
			}
			set
			{
				Adapter.ItemsSource = value;
			}
		}
	}
}
