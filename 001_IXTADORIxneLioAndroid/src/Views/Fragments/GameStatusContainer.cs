/*
 * Lays the user status, gauge and optional Rallara fragments side by side in a horizontal scroller
 * and scrolls it when bound properties change. Init supplies the child fragments and view type, so
 * it must run before OnViewCreated. In Big mode the children are stacked vertically. Shortly after
 * creation the scroller jumps fully right. Setting GameOutcome, or setting HighlightedSection to
 * XpPoints, scrolls past the user status panel. TemperatureRating scrolls back to the start.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew;

namespace IXTADOR.IxneLio.Android.Views.Fragments
{
    /// <summary>
    /// Horizontal scroller that hosts the user status, the gauge and, in Small mode only, the Rallara
    /// status as nested fragments.
    /// </summary>
    public class GameStatusContainer : Base.FragmentBase
    {
        protected LinearLayout fragmentHost;
        private GameOutcome _gameOutcome;
        private HorizontalScrollView scroll;
        private GameViewTypes _gameViewType;
        private GameUserStatusContainer _userStatusContainer;
        private GameMagnometerFragment _gameMagnometerFragment;
        private bool _initialScrollRun;
        private GameRallaraStatusContainer _rallaraStatus;

        public void Init(GameViewTypes gameViewType, GameUserStatusContainer userStatusContainer, GameMagnometerFragment gameMagnometerFragment, GameRallaraStatusContainer rallaraStatus)
        {
            // The children share this view model, so it is kept when this fragment is destroyed.
            this.DisposeViewModelOnDestroy = false;
            _gameViewType = gameViewType;
            _userStatusContainer = userStatusContainer;
            _gameMagnometerFragment = gameMagnometerFragment;
            _rallaraStatus = rallaraStatus;
        }

        public ChessPlayer Player { get; set; }

        public GameOutcome GameOutcome
        {
            get => _gameOutcome;
            set
            {
                _gameOutcome = value;
                // Before the view exists, scroll is null and only the value is stored. Scrolling
                // by the user status width puts the gauge, added right after it, at the left edge.
                this.scroll?.SmoothScrollTo(_userStatusContainer.View.Width, 0);
            }
        }

        private HighlightedSection highlightedSection;

        public HighlightedSection HighlightedSection
        {
            get => this.highlightedSection;
            set
            {
                highlightedSection = value;
                if (scroll != null)
                {
                    // Other section values are stored without scrolling.
                    if (value == HighlightedSection.TemperatureRating)
                    {
                        scroll.SmoothScrollTo(0, 0);
                    }
                    else if (value == HighlightedSection.XpPoints)
                    {
                        scroll.SmoothScrollTo(_userStatusContainer.View.Width, 0);
                    }
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_game_states, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            scroll = view.FindViewById<HorizontalScrollView>(Resource.Id.game_states_scroll);
            fragmentHost = this.View.FindViewById<LinearLayout>(Resource.Id.game_states_container);

            // add them as child fragments.
            this.AddNestedFragment(Resource.Id.game_states_container, _userStatusContainer, false, "gamesUser");
            this.AddNestedFragment(Resource.Id.game_states_container, _gameMagnometerFragment, false, "magnometer");
            // Reset on every view creation, so the first layout pass of a new view runs
            // InitialScroll again.
            _initialScrollRun = false;
            if (_gameViewType == GameViewTypes.Small && _rallaraStatus != null)
            {
                this.AddNestedFragment(Resource.Id.game_states_container, _rallaraStatus, false, "gameRallara");
            }

            if (_gameViewType == GameViewTypes.Big)
            {
                // Big mode stacks the children vertically instead of in a row.
                fragmentHost.Orientation = Orientation.Vertical;
            }

            if (_rallaraStatus != null)
            {
                // Passed even when the Rallara fragment is not added. RallaraBubbleChanged reacts
                // only if this is a GameViewModel.
                _rallaraStatus.ViewModel = this.ViewModel;
            }
            // Posted 100 ms later on the scroll view's queue, after the nested fragments have been
            // added.
            this.scroll.PostDelayed(FullScrollRight, 100);
            // GlobalLayout fires on every layout pass. HandleLayoutRedraw uses _initialScrollRun
            // to act only on the first.
            this.fragmentHost.ViewTreeObserver.GlobalLayout += HandleLayoutRedraw;
        }

        void FullScrollRight()
        {
            // Scrolls to the far right end, where the last child sits: the Rallara panel in Small
            // mode, otherwise the gauge.
            scroll.FullScroll(FocusSearchDirection.Right);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public void HandleLayoutRedraw(object sender, EventArgs args)
        {
            if (_initialScrollRun)
            {
                return;
            }
            this.InitialScroll();
            _initialScrollRun = true;
        }

        /// <summary>
        /// Scrolls back to the user status panel at the start.
        /// </summary>
        public void ScrollLeft()
        {
            scroll.SmoothScrollTo(0, 0);
        }

        public void InitialScroll()
        {
        }
    }
}
