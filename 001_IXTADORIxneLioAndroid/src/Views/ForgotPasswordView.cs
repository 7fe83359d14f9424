using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// This class doesn't follow the FormsClick convention of making a base class XViewBase (including UI logic, but not platform-specific behavior)
    /// and inheriting it on each platform (in this case platform XView.
    /// It is just a practical approach to reducing the number of classes.
    /// </summary>
    public class ForgotPasswordView : FragmentBase
    {
        #region Platform specific code
        /// <summary>
        /// The base call must run first so the binding context exists before BindingInflate.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.ForgotPasswordView, null);
        }
        #endregion
    }
}
