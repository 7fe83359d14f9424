/*
 * Hosts every screen of the app as a support-library fragment inside one portrait activity,
 * mapping each view model type to a fragment type. Navigation requests arrive through Show and
 * Close, are logged to the App Center tracker, and become fragment transactions on the main frame.
 * Between OnPause and OnResumeFragments, canNavigate is false and requests wait in
 * navigationQueue, so no transaction is committed while the activity state may be saved. The
 * activity also forwards activity results to billing and Facebook login, handles the write-storage
 * permission callback, and reports lifecycle and low-memory events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Views.InputMethods;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using IXTADOR.IxneLio.Android.Services;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Android.Views.Socials;
using IXTADOR.IxneLio.Android.Views.Wizard;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Presenter;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.JALNETRO;
using IXTADOR.IxneLio.Shared.ViewModels.GDPR;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew.Socials;
using Xamarin.Facebook.AppEvents;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// Keyboard, orientation and screen-size changes are listed, so Android calls
    /// OnConfigurationChanged instead of recreating the activity for them.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainView : AdsActivity, IFragmentHost
    {
        /// <summary>
        /// Starts true, so navigation issued during OnCreate, before the first resume, runs at
        /// once; OnPause sets it false and OnResumeFragments sets it back to true.
        /// </summary>
        private bool canNavigate = true;
        /// <summary>
        /// Written only by OnSaveInstanceState, so its presence in the creation bundle marks a
        /// recreated activity rather than a fresh start.
        /// </summary>
        private const string InitializedBundleKey = "Initialized";

        /// <summary>
        /// Holds deferred Show and Back actions in arrival order; OnResumeFragments runs them in
        /// that order and then empties the list.
        /// </summary>
        private readonly List<Action> navigationQueue = new List<Action>();
        /// <summary>
        /// Maps view model types to fragment types; several view models can share one fragment
        /// type, such as SingleSelectionDialogView.
        /// </summary>
        private readonly Dictionary<Type, Type> vmTypeFragmentTypeDictionary = new Dictionary<Type, Type>();

        protected override void OnCreate(Bundle bundle)
        {
            // LifetimeMonitor receives the permission method so other code can ask for write
            // access through this activity.
            base.OnCreate(bundle);

            LifetimeMonitor.OnMainActivityCreated(this, RequestWriteExternalStoragePermission);
            Mvx.Resolve<IAppCenterTracker>().Init();

            SetContentView(Resource.Layout.Main);
            // Must run before ShowHomeView, because Show throws for any view model type that has
            // no mapping yet.
            RegisterFragmentViews();

            // The home view is shown only when no saved state was written, so a recreated activity
            // does not stack a second home screen over what it restores.
            if (bundle == null || !bundle.ContainsKey(InitializedBundleKey))
                // may cause safety exceptions on rotation.
                ((MainViewModel) ViewModel).ShowHomeView();
        }

        /// <summary>
        /// Request code that OnRequestPermissionsResult matches to recognize the answer to this
        /// request.
        /// </summary>
        private const int writePermissionId = 0;
        /// <summary>
        /// Weak reference to the pending callback. The callback is also held strongly in
        /// pendingRequestCallback until the answer arrives, and released once it is delivered.
        /// </summary>
        private WeakReference<Action<bool>> RequestCallback;
        /// <summary>
        /// Strong reference kept until the answer arrives; a new request replaces any callback that
        /// is still waiting.
        /// </summary>
        private Action<bool> pendingRequestCallback;

        /// <summary>
        /// Invokes callback when permission answer came from user.
        /// Note that it also can invoke if permission already exist.
        /// </summary>
        public void RequestWriteExternalStoragePermission(Action<bool> callback)
        {
            var permission = Manifest.Permission.WriteExternalStorage;
            // When the permission is already granted, the callback runs synchronously with true
            // and no dialog is shown.
            if (ContextCompat.CheckSelfPermission(this, permission) == Permission.Granted)
            {
                callback(true);
                return;
            }


            // The runtime request exists only from API 23; below that, with the permission
            // missing, no request is made and the callback is not invoked.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                RequestPermissions(new[] { permission }, writePermissionId);
                RequestCallback = new WeakReference<Action<bool>>(callback);
                pendingRequestCallback = callback;
            }
        }

        /// <summary>
        /// Callback for RequestWriteExternalStoragePermission so it can invode callback after user
        /// agreed or disagreed permission to write external storage.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // An empty grantResults array invokes nothing and leaves the pending callback in
            // place.
            if (requestCode == writePermissionId && grantResults.Length > 0)
            {
                // Only one permission is requested, so only the first result is read.
                var permissionGranted = grantResults[0] == Permission.Granted;
                // The strong reference is read and cleared first so a delivered callback is
                // released; the weak reference is used only when no strong one is set.
                Action<bool> callback = pendingRequestCallback;
                pendingRequestCallback = null;
                if (callback == null) RequestCallback?.TryGetTarget(out callback);
                callback?.Invoke(permissionGranted);
                Log.Debug(permissionGranted ? "Write External Storage permission granted" : "Write External Storage permission not granted");
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Without extras, only the base handler runs and the billing and Facebook callbacks
            // are skipped.
            if (data == null || data.Extras == null)
            {
                base.OnActivityResult(requestCode, resultCode, data);
                return;
            }

            //receiving response from Google Play Purchase screen
            Mvx.Resolve<IGooglePlayBillingService>()?.PurchaseCompleted(requestCode, resultCode, data);
            base.OnActivityResult(requestCode, resultCode, data);

            // The Facebook callback manager is reached only when the resolved service is the
            // concrete FacebookLoginService, and it runs after the base handler.
            if (Mvx.Resolve<IFacebookLoginService>() is FacebookLoginService facebookService) facebookService?.CallbackManager?.OnActivityResult(requestCode, (int) resultCode, data);
        }

        public void Show(MvxViewModelRequest request)
        {
            // The keyboard is hidden even when the request is queued for later.
            HideKeyboard();
            if (canNavigate)
            {
                Show(request, /* addToBackstack */ true);
            }
            else
            {
                // Queued actions call the two-argument Show directly, so the request is not queued
                // again when it is replayed.
                navigationQueue.Add(() => Show(request, /* addToBackstack */ true));
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            Log.Info("MainActivity: OnSaveInstanceState");
            outState.PutBoolean(InitializedBundleKey, true);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnResumeFragments()
        {
            Log.Info("MainActivity: OnResumeFragments");
            base.OnResumeFragments();
            // The flag is set before replaying the queue, so replayed actions commit their
            // transactions instead of being queued again.
            canNavigate = true;
            foreach (var navigationAction in navigationQueue)
                navigationAction();
            navigationQueue.Clear();
        }

        protected override void OnResume()
        {
            Log.Info("MainActivity: OnResume");
            var taskId = TaskId;
            try
            {
                Mvx.Resolve<IAppCenterTracker>()?.TrackEvent(ACEvent.AppResumed);
                Mvx.Resolve<IApplicationStateObserver>()?.OnApplicationResumed();
                AppEventsLogger.ActivateApp(this);
            }
            catch (Exception ex)
            {
                // A failure in tracking, the state observer or Facebook activation is logged, and
                // base.OnResume still runs.
                Log.Error(ex, "Error when resuming application in {0}", typeof(IApplicationStateObserver).Name);
            }

            base.OnResume();
        }

        protected override void OnPause()
        {
            Log.Info("MainActivity: OnPause");
            Mvx.Resolve<IAppCenterTracker>()?.TrackEvent(ACEvent.AppPaused);
            AppEventsLogger.DeactivateApp(this);
            // Set before base.OnPause, so navigation requests made from this point on are queued
            // until fragments resume.
            canNavigate = false;
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            // Tracking, the closing notification and billing unbinding run before base.OnDestroy;
            // LifetimeMonitor is told only after it.
            Mvx.Resolve<IAppCenterTracker>()?.TrackEvent(ACEvent.AppExited);
            Mvx.Resolve<IApplicationStateObserver>()?.OnApplicationClosing();
            Mvx.Resolve<IGooglePlayBillingService>()?.UnbindServices();
            base.OnDestroy();
            LifetimeMonitor.OnMainActivityDestroyed();
        }

        public override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// The Register indexer overwrites, so registering a view model type again keeps the last
        /// fragment type.
        /// </summary>
        private void RegisterFragmentViews()
        {
            Register(typeof(NotificationsViewModel), typeof(NotificationsView));
            Register(typeof(HomeViewModel), typeof(HomeView));
            Register(typeof(LoginViewModel), typeof(LoginView));
            Register(typeof(AlertViewModel), typeof(AlertView));
            Register(typeof(RegisterUserViewModel), typeof(RegisterUserView));
            Register(typeof(RegisterOptionalViewModel), typeof(RegisterOptionalView));
            Register(typeof(RegisterViewModel), typeof(RegisterView));
            Register(typeof(SettingsViewModel), typeof(SettingstView));
            Register(typeof(UserProfileViewModel), typeof(UserProfileView));
            Register(typeof(WebViewModel), typeof(WebViewView));
            Register(typeof(CountrySelectionDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(TrainingsListViewModel), typeof(TrainingsListView));
            Register(typeof(TrainingViewModel), typeof(TrainingView));
            Register(typeof(MonthSelectionDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(CustomEventDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(PlayMeViewModel), typeof(PlayMeView));
            Register(typeof(ChooseMyAgeViewModel), typeof(ChooseMyAgeView));
            Register(typeof(GameViewModel), typeof(GameView));
            Register(typeof(WinViewModel), typeof(WinView));
            Register(typeof(LoseViewModel), typeof(LoseView));
            Register(typeof(DrawViewModel), typeof(DrawView));
            Register(typeof(VideoOptionsDialogViewModel), typeof(VideoOptionsDialogView));
            Register(typeof(HighScoresListViewModel), typeof(HighScoresView));
            Register(typeof(HighScoresPlayersListViewModel), typeof(HighScoresPlayersListView));
            Register(typeof(MyStatisticsViewModel), typeof(MyStatisticsView));
            Register(typeof(GameOptionsDialogViewModel), typeof(GameOptionsDialogView));
            Register(typeof(UnderPromotionViewModel), typeof(UnderPromotionView));
            Register(typeof(BoolSelectionDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(LanguageSelectionDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(RallaraAgeSelectionDialogViewModel), typeof(RallaraAgeSelectionDialogView));
            Register(typeof(RallaraMonthSelectionDialogViewModel), typeof(RallaraMonthSelectionDialogView));
            Register(typeof(JoinLiveChallengeViewModel), typeof(LiveChallengeView));
            Register(typeof(JoinZenroLioViewModel), typeof(ZenroLioView));
            Register(typeof(AdsFreeUpgradeViewModel), typeof(AdsFreeUpgradeView));
            Register(typeof(KingOfChessViewModel), typeof(KingOfChessView));
            Register(typeof(ShareGameViewModel), typeof(ShareGameView));
            Register(typeof(ShareViewModel), typeof(ShareView));
            Register(typeof(ForgotPasswordViewModel), typeof(ForgotPasswordView));
            Register(typeof(AboutMeViewModel), typeof(AboutMeView));
            Register(typeof(MyStoryViewModel), typeof(MyStoryView));
            Register(typeof(NewsFeedViewModel), typeof(NewsFeedView));
            Register(typeof(TwitterFeedViewModel), typeof(TwitterFeedView));
            Register(typeof(PictureChooserViewModel), typeof(PictureChooserView));
            Register(typeof(EventListViewModel), typeof(EventListView));
            Register(typeof(LoginRequestDialogViewModel), typeof(OptionsDialogView));
            Register(typeof(EditProfileRequestDialogViewModel), typeof(OptionsDialogView));
            Register(typeof(ShopDialogViewModel), typeof(ShopDialogView));
            Register(typeof(ArchivedMyStatisticsViewModel), typeof(ArchiveStatisticsView));
            Register(typeof(GenderSelectionDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(GameOverResultViewModel), typeof(GameOverResultView));
            Register(typeof(ProductUpgradeViewModel), typeof(ProductUpgradeView));
            Register(typeof(WhatsNewDialogViewModel), typeof(WhatsNewDialogView));
            Register(typeof(WhatsNewManaDialogViewModel), typeof(WhatsNewManaDialogView));
            Register(typeof(WhatsNewHintsDialogViewModel), typeof(WhatsNewHintsDialogView));
            Register(typeof(WhatsNewUndoDialogViewModel), typeof(WhatsNewUndoDialogView));
            Register(typeof(WhatsNewMagnometersDialogViewModel), typeof(WhatsNewMagnomenterDialogView));
            Register(typeof(WhatsNewProductBannerDialogViewModel), typeof(WhatsNewProductBannerDialogView));
            Register(typeof(ChangePiecesViewModel), typeof(ChangePiecesView));
            Register(typeof(InternalProductUpgradeViewModel), typeof(InternalProductUpgradeView));
            Register(typeof(StoreProductBundleUpgradeViewModel), typeof(StoreProductBundleUpgradeView));
            Register(typeof(UndoAlertViewModel), typeof(UndoAlertView));
            Register(typeof(FriendsViewModel), typeof(FriendsView));
            Register(typeof(UserFriendsViewModel), typeof(UserFriendsView));
            Register(typeof(FriendsSearchViewModel), typeof(FriendsSearchView));
            Register(typeof(CommunityViewModel), typeof(CommunityView));
            Register(typeof(UserStatisticsViewModel), typeof(UserStatisticsView));
            Register(typeof(FriendOptionDialogViewModel), typeof(FriendOptionsDialogView));
            Register(typeof(AchievementsListViewModel), typeof(AchievementsListView));
            Register(typeof(CompletedAchievementsListViewModel), typeof(AchievementsCompletedListView));
            Register(typeof(MyAchievementDetailsViewModel), typeof(MyAchievementDetailsView));
            Register(typeof(MyNewAchievementDetailsViewModel), typeof(MyNewAchievementDetailsView));
            Register(typeof(UserAchievementDetailsViewModel), typeof(UserAchievementDetailsView));
            Register(typeof(MyRatingViewModel), typeof(RatingView));
            Register(typeof(UserRatingViewModel), typeof(RatingView));
            Register(typeof(FriendsNotificationsViewModel), typeof(FriendsNotificationsView));
            Register(typeof(PrivacySelectionDialogViewModel), typeof(SingleSelectionDialogView));
            Register(typeof(WhatsNewSocialsDialogViewModel), typeof(WhatsNewSocialsDialogView));
            Register(typeof(WhatsNewPrivacyDialogViewModel), typeof(WhatsNewPrivacyDialogView));
            Register(typeof(GDPRPrivacyLoginDialogViewModel), typeof(GDPRPrivacyDialogView));
            Register(typeof(GDPRPrivacySignUpDialogViewModel), typeof(GDPRPrivacyDialogView));
            Register(typeof(GDPRNewsletterDialogViewModel), typeof(GDPRNewsletterDialogView));
            Register(typeof(RallaraTrainerPromptViewModel), typeof(RallaraTrainerPromptView));
            Register(typeof(JALNETROInitialDialogViewModel), typeof(JALNETRODialogView));
            Register(typeof(JALNETROSecondDialogViewModel), typeof(JALNETRODialogView));
        }

        private bool ShouldTerminateShowRequest(MvxViewModelRequest request)
        {
            // Drops an alert request while the visible view model is already an alert, so alerts
            // never stack.
            return (request.IsAlertRequest() && GetCurrentViewModel() is BaseViewModel vm && vm is AlertViewModel);
        }

        /// <summary> Show view. Override </summary>
        /// <param name="request">Request.</param>
        /// <param name="addToBackstack">If set to <c>true</c> add view to the backstack.</param>
        public override void Show(MvxViewModelRequest request, bool addToBackstack)
        {
            var viewName = request?.ViewModelType?.Name;
            Log.Debug("MainView: Showing request: {0}", viewName);
            Mvx.Resolve<IAppCenterTracker>()?.TrackEvent(ACEvent.Navigated, "to", viewName, "parameterValues", request?.ParameterValues?.ToString(), "addToBackstack", addToBackstack.ToString());
            // When DoRequest returns false, nothing is shown and no lookup takes place.
            if (!DoRequest(request, addToBackstack)) return;


            // An unmapped type throws here, outside the try block, so the exception reaches the
            // caller instead of being logged.
            if (!vmTypeFragmentTypeDictionary.TryGetValue(request.ViewModelType, out var fragType))
                throw new InvalidOperationException(string.Format("Attempt to show unmapped view model type: {0}", request.ViewModelType));
            if (ShouldTerminateShowRequest(request))
                return;


            try
            {
                var vm = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
                // The fragment type must have a public parameterless constructor and derive from
                // MvxFragment.
                var fragment = Activator.CreateInstance(fragType) as Cirrious.MvvmCross.Droid.Fragging.Fragments.MvxFragment;
                fragment.ViewModel = vm;
                ((BaseViewModel) fragment.ViewModel).Context = this;

                var ft = SupportFragmentManager.BeginTransaction();
                AnimateView(fragType, ft);

                // Child views are added over the current fragment, which stays in the frame
                // underneath; other views replace it.
                if (fragment is IChildView)
                    ft.Add(Resource.Id.main_frame, fragment);
                else
                    ft.Replace(Resource.Id.main_frame, fragment);
                // A back-stack entry is added only when fragments already exist; the first screen
                // shown, for example the home view on a fresh start, gets no entry, so Back has no
                // transaction to pop below it.
                if (addToBackstack && SupportFragmentManager.Fragments != null && SupportFragmentManager.Fragments.Count > 0)
                    ft.AddToBackStack(null);
                ft.Commit();
            }
            catch (Exception ex)
            {
                // Failures while loading the view model or committing the transaction are written
                // to the console and swallowed; the caller sees no error.
                System.Console.WriteLine(ex);
            }

            // Runs after every request that passes the checks above, even when the try block
            // failed.
            GC.Collect();
        }

        private void AnimateView(Type fragmentType, FragmentTransaction ft)
        {
            // GameView is shown with no transition or animation.
            if (fragmentType == typeof(GameView)) return;

            // The same fade-in and fade-out pair is set for enter, exit, pop-enter and pop-exit.
            if (fragmentType.GetCustomAttribute<AnimateBottomUpAttribute>() != null) ft.SetCustomAnimations(Resource.Animation.dialogfadein, Resource.Animation.dialogfadeout, Resource.Animation.dialogfadein, Resource.Animation.dialogfadeout);
            else ft.SetTransition(FragmentTransaction.TransitFragmentFade);
        }


        private IMvxViewModel GetCurrentViewModel()
        {
            if (SupportFragmentManager.Fragments == null) return null;

            // Takes the last non-null visible fragment in the manager's list; the result is null
            // when there is none or when it is not an MvxFragment.
            return ((SupportFragmentManager.Fragments.LastOrDefault(f => f != null && f.IsVisible)) as Cirrious.MvvmCross.Droid.Fragging.Fragments.MvxFragment)?.ViewModel;
        }


        private void EnsurePendingNavigationTransactionToAvoidMemoryLeaks()
        {
            var fragments = SupportFragmentManager.Fragments;
            // Pending transactions are executed only when the fragment list contains null slots.
            if (fragments != null && fragments.Any(f => f == null)) SupportFragmentManager.ExecutePendingTransactions();
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            var tracker = Mvx.Resolve<IAppCenterTracker>();
            Log.Debug("Memory Warning event has been triggered!");
            try
            {
                var info = new ActivityManager.MemoryInfo();
                ((ActivityManager) GetSystemService(ActivityService)).GetMemoryInfo(info);
                // Both values are integer-divided into megabytes, so 157,286,400 bytes reports as
                // 150; availMem is divided as a long before it becomes a double, so any fraction
                // is lost.
                var totalAllocated = GC.GetTotalMemory(false) / (1024 * 1024);
                double availMem = (info.AvailMem / (1024 * 1024));
                tracker?.TrackEvent(Shared.Services.ACEvent.MemoryWarning, "allocated", totalAllocated + "MB", "available", availMem + "MB");
            }
            catch (Exception e)
            {
                // A failure to read memory info is sent as an error instead of a warning event.
                tracker?.TrackError(e);
            }
        }


        public void Close(IMvxViewModel viewModel)
        {
            // These three view models are popped synchronously; every other view model is popped
            // asynchronously.
            var immediate = viewModel is GameViewModel || viewModel is GameOverResultViewModel || viewModel is ChooseMyAgeViewModel;

            if (canNavigate)
            {
                Back(immediate);

                // The trainer prompt is checked only on this direct path and only for a close
                // triggered by the back button; the queued path replays Back alone.
                if (viewModel is BaseViewModel bViewModel && bViewModel.BackButtonClicked)
                {
                    if (GetCurrentViewModel() is IRallaraTrainerViewModel vm && vm.ShowProtocol == RallaraTrainerShowProtocol.BackClicked)
                        vm.PossiblyPromptRallaraTrainer();
                }
            }
            else
            {
                navigationQueue.Add(() => Back(immediate));
            }
        }

        public override void OnBackPressed()
        {
            // A visible non-home view model handles back itself through OnGoBack; on the home
            // view, or with no view model, the activity's default back behavior runs.
            if (GetCurrentViewModel() is BaseViewModel vm && !(vm is HomeViewModel))
                vm.OnGoBack();
            else
                base.OnBackPressed();
        }

        public void Back(bool immediate)
        {
            // The "from" value is the current view model's ToString, or null when no view model is
            // visible.
            Mvx.Resolve<IAppCenterTracker>()?.TrackEvent(ACEvent.NavigatedBack, "from", (GetCurrentViewModel())?.ToString(), "immediate", immediate.ToString());
            if (immediate) SupportFragmentManager.PopBackStackImmediate();
            else SupportFragmentManager.PopBackStack();
        }

        public void Register(Type viewModelType, Type fragmentType)
        {
            // Registers this activity with the presenter singleton as the host for the type, then
            // records the fragment mapping used by Show.
            Mvx.GetSingleton<ICustomPresenter>().Register(viewModelType, this);
            vmTypeFragmentTypeDictionary[viewModelType] = fragmentType;
        }

        public void ClearFragmentHistory()
        {
            // Pops every back-stack entry, inclusive from the bottom, asynchronously.
            SupportFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive);
            GC.Collect();
        }

        public void HideKeyboard()
        {
            // Does nothing when no view has focus.
            if (CurrentFocus != null) ((InputMethodManager) GetSystemService(InputMethodService)).HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
        }

        private void VerifyRequiredServices()
        {
            if (Mvx.Resolve<IGooglePlayBillingService>() == null)
            {
                throw new InvalidOperationException("Android Play billing service not found");
            }
        }
    }
}
