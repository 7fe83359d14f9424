/*
 * Connects an MvvmCross linear layout to a BindableLinearLayoutAdapter, so that item clicks reach
 * a bindable ICommand. Each constructor stores OnItemClick in the adapter's OnItemClick slot. A
 * click runs ItemClick only when the command is set and its CanExecute accepts the item.
 */
using Android.Content;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;
using IXTADOR.IxneLio.Android.Controls.Adapters;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class BindableLinearLayout : MvxLinearLayout
    {
        public ICommand ItemClick { get; set; }

        public BindableLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new BindableLinearLayoutAdapter(context))
        {
            ((Adapter as BindableLinearLayoutAdapter)).OnItemClick = OnItemClick;
        }

        public BindableLinearLayout(Context context, IAttributeSet attrs, BindableLinearLayoutAdapter adapter) : base(context, attrs, adapter)
        {
            ((Adapter as BindableLinearLayoutAdapter)).OnItemClick = OnItemClick;
        }

        /// <summary>
        /// Called through the adapter with the clicked item's data. If ItemClick is null, nothing
        /// runs. If CanExecute returns false for that item, Execute is not called.
        /// </summary>
        public void OnItemClick(object item)
        {
            var canExecute = true;
            if (this.ItemClick != null)
            {
                canExecute = this.ItemClick.CanExecute(item);
            }

            if (canExecute && this.ItemClick != null)
            {
                this.ItemClick.Execute(item);
            };
        }
    }
}
