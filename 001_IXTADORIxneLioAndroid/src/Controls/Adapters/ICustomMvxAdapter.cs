using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.Views;

using AWidget = Android.Widget;

namespace IXTADOR.IxneLio.Android.Controls.Adapters
{
	/// <summary>
	/// Interface.
	/// </summary>
	public interface ICustomMvxAdapter : IMvxAdapter, AWidget.ISpinnerAdapter, AWidget.IListAdapter
    {
        /// <summary>
        /// Gets the bindable view.
        /// </summary>
        View GetBindableView(View convertView, object dataContext, int templateId);

    }
}
