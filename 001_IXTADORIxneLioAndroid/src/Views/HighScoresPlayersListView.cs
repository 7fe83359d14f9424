/*
 * Inflates the bound high-scores player list and ties Picasso image loading to scrolling. Requests
 * tagged "ListImages" are paused while the list flings and resumed for any other scroll state, so
 * images load once scrolling slows.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using Android.Content;
using Android.Widget;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.CrossCore;
using Java.Lang;
using Android.Support.V4.App;
using static Android.Widget.AbsListView;
using Square.Picasso;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class HighScoresPlayersListView : FragmentBase
    {

        private Picasso picasso;

        #region Platform specific code
        private ListView listView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Resolved before the view exists, so the scroll handler always has it.
            picasso = Mvx.Resolve<Picasso>();

            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.HighScoresPlayersListView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            listView = view.FindViewById<ListView>(Resource.Id.listView);

            listView.ScrollStateChanged += listView_ScrollStateChanged;
        }

        /// <summary>
        /// Idle and touch scrolling both resume loading. The tag has to match the one set on the
        /// list's image requests.
        /// </summary>
        private void listView_ScrollStateChanged(object sender, ScrollStateChangedEventArgs e)
        {
            if (e.ScrollState == ScrollState.Fling)
            {
                picasso.PauseTag("ListImages");
            }
            else
            {
                picasso.ResumeTag("ListImages");
            }
        }
        #endregion
    }
}
