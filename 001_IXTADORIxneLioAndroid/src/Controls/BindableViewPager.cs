/*
 * A ViewPager whose adapter is always an MvxBindablePagerAdapter, so data binding can set its
 * pages and their item template. The constructor reads the list item template id from the layout
 * attributes and gives it to a new or supplied adapter. Swapping adapters later carries the old
 * adapter's items source and template id over. ItemsSource and ItemTemplateId pass straight
 * through to the current adapter.
 */
using System.Collections;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Java.Util;
using IXTADOR.IxneLio.Android.Controls;
using View = Android.Views.View;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class BindableViewPager : ViewPager
    {
        public BindableViewPager(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxBindablePagerAdapter(context))
        {
        }

        public BindableViewPager(Context context, IAttributeSet attrs, MvxBindablePagerAdapter adapter)
            : base(context, attrs)
        {
            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            adapter.ItemTemplateId = itemTemplateId;
            Adapter = adapter;
        }

        public new MvxBindablePagerAdapter Adapter
        {
            get { return base.Adapter as MvxBindablePagerAdapter; }
            set
            {
                // Assigning the same adapter again returns early. Assigning null detaches the
                // adapter without copying anything.
                var current = Adapter;
                if (current == value)
                    return;

                // Settings are copied only when both the old and new adapters exist, so a
                // replacement adapter keeps showing the same items.
                if (current != null && value != null)
                {
                    value.ItemsSource = current.ItemsSource;
                    value.ItemTemplateId = current.ItemTemplateId;
                }

                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            // If the base adapter is missing or of another type, Adapter returns null and these
            // accessors throw.
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return Adapter.ItemTemplateId; }
            set { Adapter.ItemTemplateId = value; }
        }
    }
}
