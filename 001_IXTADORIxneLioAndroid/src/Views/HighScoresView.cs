using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android;
using IXTADOR.IxneLio.Shared.UI.Views;
using Android.Widget;
using IXTADOR.IxneLio.Shared.Navigation;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// This class doesn't follow the FormsClick convention of making a base class XViewBase (including UI logic, but not platform-specific behavior)
    /// and inheriting it on each platform (in this case platform XView.
    /// It is just a practical approach to reducing the number of classes.
    /// </summary>

    public class HighScoresView : FragmentBase
    {
        

        #region Platform

          /// <summary>
          /// No platform logic beyond inflating the bound layout; the lifecycle overrides below
          /// only defer to the base.
          /// </summary>
          public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.HighScoresView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion
    }
}
