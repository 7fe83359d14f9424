/*
 * Registration step for the user fields. After the base inflates and positions the form, it links
 * the email, nickname and password error icons to their view-model keys. It also sends the
 * password field's keyboard action to the view model and shifts the password eye icon left. The
 * fragment is itself the editor-action listener, so OnEditorAction requires a
 * RegisterUserViewModel behind ViewModel.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
    public class RegisterUserView : BaseRegisterView, TextView.IOnEditorActionListener
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            SetEmailOnErrorClickAction(v, Resource.Id.email);
            SetNicknameOnErrorClickAction(v, Resource.Id.nickname);

            var password = v.FindViewById<ValidatedEditText>(Resource.Id.password);
            // The "Password" key goes through the same ValidatedEditTextClicked path that the
            // helper-wired fields use.
            password.SetOnErrorClickAction(() => ValidatedEditTextClicked("Password"));
            password.SetOnEditorActionListener(this);
            var passwordEye = v.FindViewById<ImageView>(Resource.Id.password_eye);

            // Posted so the icon's X is read after layout. It moves left by the show drawable's
            // intrinsic width, e.g. from x=300 by 24px to 276, and the drawable is disposed
            // afterwards.
            passwordEye.Post(() =>
            {
                using (var eyeDrawable = ContextCompat.GetDrawable(Context, Resource.Drawable.password_button_show))
                {
                    var xPos = passwordEye.GetX() - eyeDrawable.IntrinsicWidth;
                    passwordEye.SetX(xPos);
                }
            });

            return v;
        }

        #region TextView.IOnEditorActionListener

        /// <summary>
        /// Handles every editor action from the password field, whatever actionId is, and returns
        /// true to consume it; the cast throws if the view model is of another type.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            ((RegisterUserViewModel) ViewModel).OnPasswordActionButtonPressed();
            CloseKeyboard();
            return true;
        }

        #endregion

        protected override int GetLayoutResource()
        {
            return Resource.Layout.fragment_register_user;
        }
    }
}
