/*
 * Makes every item view built by the MvvmCross adapter clickable, with this adapter as the
 * listener, and forwards each click to the OnItemClick delegate as the clicked view's DataContext.
 * Clicks on views that are not IMvxDataConsumer are ignored, as are clicks while no delegate is
 * set.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding;
using Android.Widget;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
    public class BindableLinearLayoutAdapter : MvxAdapterWithChangedEvent, View.IOnClickListener
    {
        public delegate void ItemClickDelegate(object item);

        /// <summary>
        /// A public delegate field, so several handlers can be combined with +=.
        /// </summary>
        public ItemClickDelegate OnItemClick;

        public BindableLinearLayoutAdapter(Context context) : base(context)
        {
        }

        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var view = base.GetView(position, convertView, parent, templateId);
            // Recycled views are registered again each time, always with this same adapter.
            view.SetOnClickListener(this);
            
            return view;
        }

        public void OnClick(View v)
        {
			var itemView = v as IMvxDataConsumer;
            if (itemView != null && OnItemClick != null)
                OnItemClick(itemView.DataContext);
        }
    }
}
