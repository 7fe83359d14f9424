/*
 * Friend search fragment that inflates the search layout, keeps a reference to its search box, and
 * forces the soft keyboard open as soon as the view is created.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class FriendsSearchView : FragmentBase<FriendsSearchViewModel>
    {
        private EditText searchBox;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.friends_standard_search, null);

            searchBox = view.FindViewById<EditText>(Resource.Id.social_users_search_box);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ShowKeyboard();
        }

        /// <summary>
        /// Does nothing when no activity is attached. Otherwise it asks the input method manager to
        /// show the keyboard with Forced for the cached search box, so it needs OnCreateView to
        /// have run first.
        /// </summary>
        public void ShowKeyboard()
        {
            if (this.Activity != null)
            {
                InputMethodManager imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                imm.ShowSoftInput(searchBox, ShowFlags.Forced);
            }  
        }
    }
}
