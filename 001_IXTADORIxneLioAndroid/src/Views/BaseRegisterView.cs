/*
 * Registration-form base that takes the view inflated by the profile base and moves its proceed
 * button up by the button's own height.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    public abstract class BaseRegisterView : BaseProfileView, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            var proceedBtn = v.FindViewById<Button>(Resource.Id.proceed);
            // Posted so that Y and Height are read after layout; e.g. a 48px-tall button at y=600
            // ends at y=552.
            proceedBtn.Post(() =>
            {
                proceedBtn.SetY(proceedBtn.GetY() - proceedBtn.Height);
            });

            return v;
        }
    }
}
