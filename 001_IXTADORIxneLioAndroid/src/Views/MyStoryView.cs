using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// This class doesn't follow the FormsClick convention of making a base class XViewBase (including UI logic, but not platform-specific behavior)
    /// and inheriting it on each platform (in this case platform XView.
    /// It is just a practical approach to reducing the number of classes.
    /// </summary>

    public class MyStoryView : FragmentBase<MyStoryViewModel>
    {
        
        #region Platform specific code
        /// <summary>
        /// Inflates the MyStory layout, whose name differs from the view's class name.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.MyStory, null);
        }
        #endregion
    }

    
}
