/*
 * Wraps an MvvmCross adapter in Android's HeaderViewListAdapter so a list can show fixed header
 * and footer views around bound items while still being used as an IMvxAdapter. Binding properties
 * and item lookups are forwarded to InnerAdapter, so positions passed to them exclude headers.
 * GetView maps a list position to a header, an inner item or a footer, using its own copies of the
 * header and footer lists taken at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.CrossCore.Exceptions;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class HeaderMvxAdapterBase : HeaderViewListAdapter, IMvxAdapter
    {
        private IMvxAdapter innerAdapter;
        /// <summary>
        /// The setter only changes where forwarding goes; the adapter handed to the base
        /// constructor stays what HeaderViewListAdapter itself uses.
        /// </summary>
        public IMvxAdapter InnerAdapter
        {
            get
            {
                return innerAdapter;
            }
            set
            {
                innerAdapter = value;
            }
        }

        /// <summary>
        /// Header-only form; footers start as an empty list.
        /// </summary>
        public HeaderMvxAdapterBase(IList<ListView.FixedViewInfo> headers, ICustomMvxAdapter adapter) : this(headers, new List<ListView.FixedViewInfo>(), adapter)
        {
			
        }

        public HeaderMvxAdapterBase(IList<ListView.FixedViewInfo> headers, IList<ListView.FixedViewInfo> footers, IMvxAdapter innerAdapter) : base(headers, footers, innerAdapter)
        {
            // Copies are made, so later changes to the lists passed in are not seen by GetView
            // here.
            headersList = headers.ToList();
            footersList = footers.ToList();
            this.innerAdapter = innerAdapter;
        }

        private List<ListView.FixedViewInfo> headersList = new List<ListView.FixedViewInfo>();
		private List<ListView.FixedViewInfo> footersList = new List<ListView.FixedViewInfo>();

        public int DropDownItemTemplateId
        {
            get
            {
                return InnerAdapter.DropDownItemTemplateId;
            }
            set
            {
                InnerAdapter.DropDownItemTemplateId = value;
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get
            {
                return InnerAdapter.ItemsSource;
            }
            set
            {
                InnerAdapter.ItemsSource = value;
            }
        }

        public int ItemTemplateId
        {
            get
            {
                return InnerAdapter.ItemTemplateId;
            }
            set
            {
                InnerAdapter.ItemTemplateId = value;
            }
        }

        public int SimpleViewLayoutId
        {
            get
            {
                return InnerAdapter.SimpleViewLayoutId;
            }
            set
            {
                InnerAdapter.SimpleViewLayoutId = value;
            }
        }

        public View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return InnerAdapter.GetDropDownView(position, convertView, parent);
        }

        /// <summary>
        /// Returns an inner position; add the header count to get the list position.
        /// </summary>
        public int GetPosition(object value)
        {
            return InnerAdapter.GetPosition(value);
        }

        /// <summary>
        /// Expects an inner position, not a list position that counts headers.
        /// </summary>
        public object GetRawItem(int position)
        {
            return InnerAdapter.GetRawItem(position);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Example: 2 headers, 5 inner items and 1 footer; position 1 is header 1, position 4
            // is inner item 2, and position 7 gives 5, which is not below 5, so it is footer 0.
            var headerCount = this.HeadersCount;

            if (position < this.HeadersCount)
            {
                return headersList[position].View;
            }

            int positionWithoutHeader = position - headerCount;
            int count = 0;

            // With no inner adapter, count stays 0 and every position past the headers indexes the
            // footers.
            if (this.InnerAdapter != null)
            {
                count = InnerAdapter.Count;

                if (positionWithoutHeader < count)
                {
					return InnerAdapter.GetView(positionWithoutHeader, convertView, parent);
                }
            }

            return footersList[positionWithoutHeader - count].View;
        }
    }
}
