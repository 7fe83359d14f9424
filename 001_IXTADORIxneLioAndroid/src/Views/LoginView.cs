using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class LoginView : FragmentBase, IChildView
    {
        /// <summary>
        /// Prepares the Facebook dialog before the login view is created.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // There is a problem where the Facebook SDK requests a Pending Session which
            // can cause NullReferenceException if facebook authentication is interrupted
            // workaround: preload the dialog
            var facebookService = Mvx.Resolve<IFacebookLoginService>();
            if (facebookService != null)
            {
                facebookService.PrepareLoginDialog();
                // The view is registered only when the top activity is an AdsActivity; any other
                // activity skips registration.
                var adsActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as AdsActivity;
                if (adsActivity != null)
				{
					facebookService.RegisterView(adsActivity);
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // base call needed to call ViewCreated method
            // ReSharper disable once RedundantCall
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.View_Login, null);
        }
    }
}
