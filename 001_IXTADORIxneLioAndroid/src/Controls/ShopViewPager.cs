/*
 * A ViewPager tied to a ShopTextPagerAdapter, whose ItemsSource property forwards to that adapter
 * so that bindings set the items on the pager. It keeps three pages on each side of the current
 * one alive.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.ViewModels;
using System.Collections;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Android.Controls {
    public class ShopViewPager : ViewPager {
        public ShopViewPager(Context context, IAttributeSet attrs) : this(context, attrs, new ShopTextPagerAdapter(context)) { }

        public ShopViewPager(Context context, IAttributeSet attrs, ShopTextPagerAdapter adapter) : base(context, attrs) {
            Adapter = adapter;
            OffscreenPageLimit = 3;
        }

        /// <remarks> Shadow property </remarks>
        public new ShopTextPagerAdapter Adapter {
            get => base.Adapter as ShopTextPagerAdapter;
            set {
                var currentAdapter = Adapter;
                if (currentAdapter == value)
                    return;

                // Replacing an adapter hands the old adapter's items to the new one, so a bound
                // list survives the swap. The getter's as-cast reads any other adapter type as
                // null.
                if (currentAdapter != null && value != null) {
                    value.ItemsSource = currentAdapter.ItemsSource;
                }

                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource {
            get => Adapter.ItemsSource;
            // Both accessors need a non-null Adapter.
            set => Adapter.ItemsSource = value;
        }
    }
}
