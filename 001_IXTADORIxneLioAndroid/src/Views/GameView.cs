/*
 * Runs a chess game screen. It sizes a square board and the header and footer containers from the
 * screen size, builds the nested status fragments, connects the controller from
 * BoardController.Instance to the board view, and plays sound effects. OnViewCreated resolves the
 * settings, subscribes to view-model events, calls ResizeContainers to choose a GameViewTypes
 * tier, and then calls SetupFragments, which builds the fragments for that tier. The fragments are
 * torn down in OnPause and rebuilt in OnResume; a null userStatusContainer is what triggers the
 * rebuild. OnDestroyView undoes the controller wiring, releases the sound pool and disposes the
 * subscriptions, so a new view starts from scratch.
 */
namespace IXTADOR.IxneLio.Android.Views
{
    using global::Android.Media;
    using global::Android.OS;
    using global::Android.Support.V4.App;
    using global::Android.Views;
    using global::Android.Widget;
    using Controls;
    using Fragments;
    using IXTADOR.IxneLio.Android.Views.Base;
    using IXTADOR.IxneLio.Android.Views.Chessboard;
    using IXTADOR.IxneLio.Shared;
    using IXTADOR.IxneLio.Shared.Services;
    using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
    using IXTADOR.IxneLio.Shared.ViewModels;
    using System;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Binding.BindingContext;
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.ViewModels;

    public class GameView : FragmentBase<GameViewModel>
    {
        #region Properties

        BoardView boardView;
        BoardController boardController;
        GameStatusContainer gameStatusContainer;
        GameUserStatusContainer userStatusContainer;
        GameRallaraStatusContainer gameRallaraStatus;
        GameMagnometerFragment magnometer;

        /// <summary>
        /// Holds the sound IDs returned by SoundPool.Load. The array sizes must match the bounds
        /// passed to random.Next in PlayMoveSound (12) and PlayCaptureSound (8), or playback would
        /// index past the end.
        /// </summary>
        readonly int[] moveSoundIDs = new int[12];
        readonly int[] captureSoundIDs = new int[8];
        readonly int[] manaSounds = new int[1];
        /// <summary>
        /// The single entry stays 0 when loading the trophy sound throws, and PlayTrophySound
        /// relies on that 0 to skip playback.
        /// </summary>
        readonly int[] trophySounds = new int[1];

        AudioManager audioManager;
        /// <summary>
        /// This is the layout tier chosen by ResizeContainers. SetupFragments, the fragments' Init
        /// calls and the ChessPlayer setter all read it.
        /// </summary>
        protected GameViewTypes GameViewType;
        LinearLayout gameHeader;
        LinearLayout gameFooter;
        IAppCenterTracker appCenterTracker;
        WinningTrophyView trophyView;
        SoundPool soundPool;
        Random random;
        /// <summary>
        /// These are weak subscriptions. gameWonToken and magnometerVisibilityChangedToken live
        /// from OnViewCreated to OnDestroyView, while rallaraBubbleChangedToken lives from
        /// SetupFragments to OnPause.
        /// </summary>
        IDisposable gameWonToken;
        IDisposable magnometerVisibilityChangedToken;
        IDisposable rallaraBubbleChangedToken;

        IXTADOR.IxneLio.Shared.Model.UserSettings userSettings;

        #endregion

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.GameView, null);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            userSettings = Mvx.Resolve<IUserSettingsService>().GetSettings();
            appCenterTracker = Mvx.Resolve<IAppCenterTracker>();

            boardController = BoardController.Instance;

            // With no game on the controller, the view closes its view model and returns here, so
            // no sounds, subscriptions, fragments or board wiring are set up. The two log messages
            // differ only in whether saved state was passed.
            if (boardController.game == null)
            {
                ViewModel.Close();
                Log.LogException(new Exception(savedInstanceState != null ? "Opening Game view after game was finished and app serialized - that should not happen because new game was not started" : "Opening Game view after game was finished and app serialized - it is OK probably, Game View has saved state and app was stopped"), Severity.Error);
                return;
            }

            InitializeSounds();
            gameWonToken = ViewModel.GameWon.WeakSubscribe(OnGameWon);
            magnometerVisibilityChangedToken = ViewModel.MagnometerVisibilityChanged.WeakSubscribe(OnMagnometerVisibilityChanged);

            // Binding Game.PlayerToMove to ChessPlayer makes every change of side run the
            // ChessPlayer setter.
            var set = this.CreateBindingSet<GameView, GameViewModel>();
            set.Bind(this).For(v => v.ChessPlayer).To(vm => vm.Game.PlayerToMove).Apply();

            // boardView must be found before ResizeContainers runs, because ResizeContainers sets
            // its layout parameters.
            boardView = view.FindViewById<BoardView>(Resource.Id.boardView);
            trophyView = View.FindViewById<WinningTrophyView>(Resource.Id.trophyView);
            boardView.ShowLegalMoves = userSettings.ShowLegalMoves;
            boardView.ShowOpponentsLastMove = userSettings.ShowOpponentsLastMove;

            // ResizeContainers must run before SetupFragments, because it sets GameViewType, which
            // the fragments' Init calls and the Rallara container choice read.
            ResizeContainers();
            SetupFragments();
            // From here on, the controller draws through this board view and calls back into this
            // fragment: PlayManaSound for mana, SideToMoveChanged for move and capture sounds, and
            // the magnometer for badge animations.
            boardController.AttachBoardView(boardView);
            boardController.PlayManaSound = PlayManaSound;
            boardView.Controller = boardController;
            boardController.SideToMoveChanged += HandleSideToMoveChangedEvent;

            // magnometer is created inside SetupFragments, so SetupFragments must run before these
            // delegates are taken from it.
            boardController.AnimateHintBadge = magnometer.AnimateHintBadge;
            boardController.AnimateUndoBadge = magnometer.AnimateUndoBadge;

            if (savedInstanceState != null)
            {
                // When state is restored, raising every property pushes the current view-model
                // values into the freshly made bindings.
                ViewModel.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Builds the nested status fragments only when none exist. userStatusContainer is null on
        /// first creation and after OnPause, so the call from OnResume does nothing right after
        /// OnViewCreated and rebuilds everything after a pause.
        /// </summary>
        void SetupFragments()
        {
            if (userStatusContainer == null)
            {
                // Child fragments still held by the manager, such as ones restored from saved
                // state, are removed first so the new instances are not placed next to old ones.
                var childFragmentTransaction = ChildFragmentManager.BeginTransaction();
                if (ChildFragmentManager.Fragments != null)
                {
                    foreach (var f in ChildFragmentManager.Fragments)
                    {
                        if (f != null)
                        {
                            childFragmentTransaction.Remove(f);
                        }
                    }
                }
                childFragmentTransaction.Commit();

                userStatusContainer = new GameUserStatusContainer
                {
                    ViewModel = ViewModel
                };
                // The user status and magnometer fragments are not added to a container here. They
                // are passed into gameStatusContainer.Init together with the Rallara status.
                userStatusContainer.Init(GameViewType);

                magnometer = new GameMagnometerFragment { ViewModel = ViewModel.Magnometer };
                magnometer.Init(GameViewType);
                magnometer.ViewModel.Start();
                gameRallaraStatus = new GameRallaraStatusContainer { ViewModel = ViewModel };
                // The subscription is made again on every rebuild, because OnPause disposes this
                // token.
                rallaraBubbleChangedToken = ViewModel.RallaraBubbleChanged.WeakSubscribe((sender, e) => RallaraBubbleChanged());

                gameStatusContainer = new GameStatusContainer
                {
                    ViewModel = ViewModel
                };
                gameStatusContainer.Init(GameViewType, userStatusContainer, magnometer, gameRallaraStatus);

                var statusSet = this.CreateBindingSet<GameView, GameViewModel>();
                statusSet.Bind(gameStatusContainer).For(v => v.GameOutcome).To(vm => vm.GameOutcome).Apply();
                statusSet.Bind(gameStatusContainer).For(v => v.HighlightedSection).To(vm => vm.HighlightedSection).Apply();

                // Only the game status container and, for Medium and Big, the Rallara status are
                // added to layout containers. The other fragments appear through the game status
                // container.
                AddNestedFragment(Resource.Id.gameView, gameStatusContainer, false, "gameView");

                // The Rallara status is only shown when there is room for a header; Small gives
                // the header zero height.
                if (GameViewType == GameViewTypes.Medium || GameViewType == GameViewTypes.Big)
                    AddNestedFragment(Resource.Id.rallaraStatusContainer, gameRallaraStatus, false, "rallaraStatus");
            }
        }

        #region ChessPlayer

        ChessPlayer chessPlayer;

        public ChessPlayer ChessPlayer
        {
            get { return chessPlayer; }
            set
            {
                // When the game has exactly one move made and the tier is not Big, the status
                // container scrolls left before the new player is stored. The check runs on every
                // value the binding pushes, not only on real changes.
                if (GameViewType != GameViewTypes.Big && ViewModel.Game?.NumberOfMovesMade == 1)
                    gameStatusContainer?.ScrollLeft();

                chessPlayer = value;
            }
        }

        #endregion

        /// <summary>
        /// Makes the board a square as wide as the screen minus the totalRallaraWidthPt margin on
        /// each side, then splits the height left below it. It first measures a one-third share
        /// (Big) to choose the tier, then recomputes the share for that tier. Example: height 1920,
        /// width 1080, margin 40 and status height 200 give a 1000 px board and 720 px free. Big
        /// then gives header 240 and footer 480, Medium 360 each, and Small header 0 and footer
        /// 720.
        /// </summary>
        void ResizeContainers()
        {
            float cutdowns = Resources.GetDimension(Resource.Dimension.totalRallaraWidthPt);
            var totalRallaraWidth = (int)(Resources.DisplayMetrics.WidthPixels - cutdowns * 2);

            // This uses the fragment's View, which is only set once OnCreateView has returned.
            gameHeader = View.FindViewById<LinearLayout>(Resource.Id.rallaraStatusContainer);
            gameFooter = View.FindViewById<LinearLayout>(Resource.Id.gameView);

            int itemAvailableHeight = GetItemAvailableSpace(Activity, GameViewTypes.Big);
            GameViewType = DiscoverViewType(itemAvailableHeight, Activity);
            int singleHeight = GetItemAvailableSpace(Activity, GameViewType);

            boardView.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, totalRallaraWidth);
            switch (GameViewType)
            {
                case GameViewTypes.Big:
                    gameHeader.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, singleHeight);
                    gameFooter.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, singleHeight * 2);
                    break;
                case GameViewTypes.Medium:
                    gameHeader.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, singleHeight);
                    gameFooter.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, singleHeight);
                    break;
                case GameViewTypes.Small:
                    gameHeader.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, 0);
                    gameFooter.LayoutParameters = new LinearLayout.LayoutParams(totalRallaraWidth, singleHeight);
                    break;
                default:
                    break;
            }
        }

        void OnGameWon(object sender, EventArgs eventArgs)
        {
            // Nothing happens without a trophy view. Otherwise the trophy sound plays and the
            // trophy flashes.
            if (trophyView != null)
            {
                PlayTrophySound();
                trophyView.Flash();
            }
        }

        void RallaraBubbleChanged()
        {
            gameRallaraStatus?.RallaraBubbleChanged();
        }

        void OnMagnometerVisibilityChanged(object sender, EventArgs eventArgs)
        {
            // Reruns the sizing, which may change GameViewType. Fragments built earlier keep the
            // tier they were initialised with until SetupFragments rebuilds them.
            ResizeContainers();
        }

        #region Sound Methods

        /// <summary>
        /// Builds the pool once per view. OnDestroyView releases it and sets it to null, so the
        /// next OnViewCreated loads every sound again. The pool plays at most one stream at a time.
        /// </summary>
        void InitializeSounds()
        {
            if (soundPool == null)
            {
                soundPool = new SoundPool(1, Stream.Music, 0);
                random = new Random();

                moveSoundIDs[0] = soundPool.Load(Activity, Resource.Raw.move1, 1);
                moveSoundIDs[1] = soundPool.Load(Activity, Resource.Raw.move2, 1);
                moveSoundIDs[2] = soundPool.Load(Activity, Resource.Raw.move5, 1);
                moveSoundIDs[3] = soundPool.Load(Activity, Resource.Raw.move6, 1);
                moveSoundIDs[4] = soundPool.Load(Activity, Resource.Raw.move7, 1);
                moveSoundIDs[5] = soundPool.Load(Activity, Resource.Raw.move8, 1);
                moveSoundIDs[6] = soundPool.Load(Activity, Resource.Raw.move9, 1);
                moveSoundIDs[7] = soundPool.Load(Activity, Resource.Raw.move10, 1);
                moveSoundIDs[8] = soundPool.Load(Activity, Resource.Raw.move11, 1);
                moveSoundIDs[9] = soundPool.Load(Activity, Resource.Raw.move12, 1);
                moveSoundIDs[10] = soundPool.Load(Activity, Resource.Raw.move3, 1);
                moveSoundIDs[11] = soundPool.Load(Activity, Resource.Raw.move4, 1);

                captureSoundIDs[0] = soundPool.Load(Activity, Resource.Raw.capture1, 1);
                captureSoundIDs[1] = soundPool.Load(Activity, Resource.Raw.capture2, 1);
                captureSoundIDs[2] = soundPool.Load(Activity, Resource.Raw.capture3, 1);
                captureSoundIDs[3] = soundPool.Load(Activity, Resource.Raw.capture4, 1);
                captureSoundIDs[4] = soundPool.Load(Activity, Resource.Raw.capture5, 1);
                captureSoundIDs[5] = soundPool.Load(Activity, Resource.Raw.capture6, 1);
                captureSoundIDs[6] = soundPool.Load(Activity, Resource.Raw.capture7, 1);
                captureSoundIDs[7] = soundPool.Load(Activity, Resource.Raw.capture8, 1);

                // A failed trophy load is reported and leaves trophySounds[0] at 0, and the
                // remaining loads still run.
                try
                {
                    trophySounds[0] = soundPool.Load(Activity, Resource.Raw.WinningNotificationSound, 1);
                }
                catch (Exception ex)
                {
                    appCenterTracker?.TrackError(ex);
                }

                manaSounds[0] = soundPool.Load(Activity, Resource.Raw.mana_rallara_refill, 1);
            }
        }

        void PlaySound(int soundID)
        {
            // Returns when the settings are missing or when sound effects are off or unset.
            if (userSettings?.SoundEffects != true)
                return;

            audioManager = (AudioManager)Activity.GetSystemService(global::Android.Content.Context.AudioService);
            float actualVolume = (float)audioManager.GetStreamVolume(Stream.Music);
            float maxVolume = (float)audioManager.GetStreamMaxVolume(Stream.Music);
            // The volume is the current music-stream level as a fraction of its maximum; for
            // example, level 7 of 15 gives about 0.47 on both channels. The sound plays once, at
            // normal rate and priority 1.
            float volume = actualVolume / maxVolume;

            soundPool.Play(soundID, volume, volume, 1, 0, 1f);
        }

        public void PlayMoveSound()
        {
            PlaySound(moveSoundIDs[random.Next(12)]);
        }

        public void PlayCaptureSound()
        {
            PlaySound(captureSoundIDs[random.Next(8)]);
        }

        void PlayTrophySound()
        {
            try
            {
                if (trophySounds[0] != 0)
                {
                    PlaySound(trophySounds[0]);
                }
            }
            catch (Exception exception)
            {
                // The extra fields record the stored trophy sound ID to help diagnose the failure.
                appCenterTracker?.TrackError(exception,
                                             "trophySound",
                                             trophySounds?.Length == 1 ? trophySounds[0].ToString() : "null");
            }
        }

        public void PlayManaSound()
        {
            PlaySound(manaSounds[0]);
        }

        #endregion Sound Methods

        void HandleSideToMoveChangedEvent(object sender, SideToMoveChangedEventArgs args)
        {
            // Only regular moves and captures have sounds; any other move type plays nothing.
            switch (args.MoveType)
            {
                case MoveType.Regular:
                    PlayMoveSound();
                    break;
                case MoveType.Capture:
                    PlayCaptureSound();
                    break;
            }
        }

        /// <summary>
        /// Returns the free height below the board and the user status, divided by the number of
        /// slots the tier uses: 3 for Big, 2 for Medium and 1 otherwise. The board height is taken
        /// as equal to its width, matching the square board set in ResizeContainers.
        /// </summary>
        public static int GetItemAvailableSpace(global::Android.Content.Context context, GameViewTypes gameViewTypes = GameViewTypes.Big)
        {
            float cutdowns = context.Resources.GetDimension(Resource.Dimension.totalRallaraWidthPt);
            int height = context.Resources.DisplayMetrics.HeightPixels;
            var totalRallaraWidth = (int)(context.Resources.DisplayMetrics.WidthPixels - cutdowns * 2);
            var userStatusHeight = (int)context.Resources.GetDimension(Resource.Dimension.userStatusHeight);
            return (height - userStatusHeight - totalRallaraWidth) / (gameViewTypes == GameViewTypes.Big ? 3 : gameViewTypes == GameViewTypes.Medium ? 2 : 1);
        }

        public static GameViewTypes DiscoverViewType(int itemAvailableHeight, global::Android.Content.Context context)
        {
            // The minimum height is three avatar sizes. With both sides multiplied by 3, Big needs
            // the share to reach the full minimum and Medium needs two thirds of it. Example:
            // avatar 100 gives a minimum of 300, and a share of 240 gives 720. That is below 900
            // but not below 600, so the result is Medium.
            var minGameViewHeight = ((int)(context.Resources.GetDimension(Resource.Dimension.userRallaraAvatarSize) * 3));

            if (itemAvailableHeight * 3 >= minGameViewHeight * 3)
                return GameViewTypes.Big;
            else if (itemAvailableHeight * 3 >= minGameViewHeight * 2)
                return GameViewTypes.Medium;
            else
                return GameViewTypes.Small;
        }

        public override void OnDestroy()
        {
            // Clearing the badge delegates stops the controller from calling into this fragment's
            // magnometer after destruction.
            boardController.AnimateHintBadge = null;
            boardController.AnimateUndoBadge = null;
            userStatusContainer = null;
            gameStatusContainer = null;
            gameRallaraStatus = null;
            magnometer = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Undoes what OnViewCreated attached to the controller from BoardController.Instance, so
        /// that controller no longer reaches this board view, the side-change handler or the badge
        /// delegates. It also disposes the two view-lifetime subscriptions.
        /// </summary>
        public override void OnDestroyView()
        {
            boardController.AnimateHintBadge = null;
            boardController.AnimateUndoBadge = null;
            trophyView?.ClearAnimations();
            // The pool is released and cleared here, so a later view re-creation builds a new
            // pool.
            soundPool?.Release();
            soundPool = null;
            boardController.DetachBoardView();
            boardController.SideToMoveChanged -= HandleSideToMoveChangedEvent;
            gameWonToken?.Dispose();
            magnometerVisibilityChangedToken?.Dispose();
            userStatusContainer = null;
            gameStatusContainer = null;
            gameRallaraStatus = null;
            magnometer = null;
            base.OnDestroyView();
        }

        /// <summary>
        /// Removes the nested fragments and sets their references to null, so SetupFragments in
        /// OnResume rebuilds them. The Rallara bubble subscription is disposed here to pair with
        /// its creation in SetupFragments.
        /// </summary>
        public override void OnPause()
        {
            RemoveNestedFragment(gameStatusContainer);
            RemoveNestedFragment(userStatusContainer);
            RemoveNestedFragment(gameRallaraStatus);
            RemoveNestedFragment(magnometer);
            rallaraBubbleChangedToken?.Dispose();
            gameStatusContainer = null;
            userStatusContainer = null;
            gameRallaraStatus = null;
            magnometer = null;
            base.OnPause();
        }

        public override void OnResume()
        {
            SetupFragments();
            base.OnResume();
        }
    }
}
