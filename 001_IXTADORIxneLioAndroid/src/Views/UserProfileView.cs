/*
 * Builds the profile screen, naming the UserProfileView layout through GetLayoutResource. After
 * the base view creates the view, it attaches error-click actions to the email, nickname and date
 * error views inside it.
 */
using Android.App;
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    public class UserProfileView : BaseProfileView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            SetEmailOnErrorClickAction(view, Resource.Id.err_email);
            SetNicknameOnErrorClickAction(view, Resource.Id.err_nickname);
            SetYearOnErrorClickAction(view, Resource.Id.err_date);

            return view;
        }

        protected override int GetLayoutResource() => Resource.Layout.UserProfileView;
    }
}
