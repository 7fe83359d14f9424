/*
 * Registration step built on the register base. After the base inflation it links the year field's
 * error icon to the "Year" key. It then calls SetDescriptionText on the description view with 0.
 */
using Android.OS;
using Android.Views;

namespace IXTADOR.IxneLio.Android.Views
{
    public class RegisterOptionalView : BaseRegisterView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);
            SetYearOnErrorClickAction(v, Resource.Id.year);
            SetDescriptionText(v, Resource.Id.description, 0);
            return v;
        }

        protected override int GetLayoutResource()
        {
            return Resource.Layout.fragment_register_optional;
        }
    }
}
