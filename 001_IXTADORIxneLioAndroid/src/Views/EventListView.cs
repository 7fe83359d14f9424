using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android;
using IXTADOR.IxneLio.Android.Controls;
using Android.Widget;
using System.Linq.Expressions;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.UI.Views;
using Java.Util;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.UI;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// This class doesn't follow the FormsClick convention of making a base class XViewBase (including UI logic, but not platform-specific behavior)
    /// and inheriting it on each platform (in this case platform XView.
    /// It is just a practical approach to reducing the number of classes.
    /// </summary>

    public class EventListView : FragmentBase<EventListViewModel>
    {
        #region Platform specific code


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated with a null parent, so layout parameters of the root come only from the
            // layout itself.
            return this.BindingInflate(Resource.Layout.EventListView, null);
        }

        #endregion
    }
}
