/*
 * Configures the MvvmCross application for Android. The constructor sets the default fonts and the
 * platform globals. FillTargetFactories, the view and converter properties, and the presenter add
 * custom bindings and lookups. InitializeFirstChance fills the IoC container: storage,
 * authentication, products and log sync are built at once, and most platform services are built
 * lazily on their first resolve. InitializeLastChance then builds the private Mediator from those
 * registrations, attaches it as an observer, bootstraps products and waits briefly for
 * authentication. After that, the Mediator reacts to sign-in, sign-out, profile and app-state
 * events by syncing trophies, game center, purchases and levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Cirrious.CrossCore.Droid.Platform;

using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.CrossCore.IoC;

using IXTADOR.IxneLio.Android.Controls;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Views;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using Android.Animation;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Android.Services;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Storage;
using IXTADOR.IxneLio.Android.Services.Network;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.LogSynchronization;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Android.Views.Base;

namespace IXTADOR.IxneLio.Android
{
    /// <summary>
    /// MvvmCross calls the overrides below during startup, and InitializeFirstChance runs before
    /// InitializeLastChance, so the fields set in the first are ready in the second.
    /// </summary>
    public class Setup : MvxAndroidSetup
    {
        /// <summary>
        /// Holds the application context given to the constructor; binding factories, stores, the
        /// network provider and Picasso all read it later.
        /// </summary>
        public Context CurrentContext { get; protected set; }

        /// <summary>
        /// One instance serves both as the Android view presenter and as the shared
        /// ICustomPresenter singleton.
        /// </summary>
        readonly CustomPresenter customPresenter = new CustomPresenter();

        public Setup(Context applicationContext)
            : base(applicationContext)
        {
            // Screen density picks the weight for the MONOSPACE family: density 1.5 gives
            // Raleway-Regular, and density 2.0 or 3.0 gives Raleway-Light.
            FontsOverride.SetDefaultFont(
                applicationContext, "MONOSPACE",
                applicationContext.Resources.DisplayMetrics.Density < 2? "Fonts/Raleway-Regular.ttf" : "Fonts/Raleway-Light.ttf");

            // Platform globals are created with the Android id during construction, before any of
            // the initialisation overrides run.
            PMGlobals.CreateInstance(PMConstants.PlatformId.Android);

            FontsOverride.SetDefaultFont(applicationContext, "SERIF", "Fonts/Raleway-ExtraBold.ttf"); 
            // The binding-factory lambdas read CurrentContext only when a binding is created, so
            // setting it last in the constructor is enough.
            CurrentContext = applicationContext;
        }

        /// <summary>
        /// Null until InitializeFirstChance creates them; authenticationContext and productStore
        /// are used again in InitializeLastChance.
        /// </summary>
        AuthenticationContext authenticationContext;
        IProductStore productStore;
		IKeyValueStore keyValueStore;
        IDataStorage dataStorage;
        ILogSynchronizationService logSynchronizationService;

        NetworkProvider _networkProvider;
        ProductService productService;

        /// <summary>
        /// Each entry maps a binding target name to a factory for one view type; the two
        /// PiecesBoard bindings also take CurrentContext for resources. The base call comes after
        /// the custom entries.
        /// </summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<BindableViewPager>(
                "SelectedItem", pager => new ViewPagerSelectedItemBinding(pager));  

            registry.RegisterCustomBindingFactory<TextView>(
                "StrikeThrough", t => new StrikeThroughTextBinding(t));

            registry.RegisterCustomBindingFactory<View>(
                "ViewWidth", t => new Controls.Bindings.LinearLayoutWidthBinding(t));

            registry.RegisterCustomBindingFactory<View>(
                "AnimatedText", t => new Controls.Bindings.TextViewAnimatedBinding(t));

            registry.RegisterCustomBindingFactory<View>(
                "ImageAlpha", t => new Controls.Bindings.ImageAlphaBinding(t));

            registry.RegisterCustomBindingFactory<View>(
                "ProgressView", t => new Controls.ProgressView(t));

            registry.RegisterCustomBindingFactory<TextView>(
                "BoldFont", t => new BoldFontBinding(t));

            registry.RegisterCustomBindingFactory<TextView>(
                "PiecesBoardNameStateColor", t => new PiecesBoardNameStateBinding(t, CurrentContext));

            registry.RegisterCustomBindingFactory<TextView>(
                "PiecesBoardStatusStateColor", t => new PiecesBoardStatusStateBinding(t, CurrentContext));

            base.FillTargetFactories(registry);
        }

        protected override IMvxApplication CreateApp()
        {
            // The app is given system settings marked for the Android platform.
            return new App(new Shared.Model.SystemSettings(Platforms.Android));
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // Registering here ties the ICustomPresenter singleton to the exact presenter instance
            // that MvvmCross uses for navigation.
            Mvx.RegisterSingleton<Shared.Presenter.ICustomPresenter>(customPresenter);
            return customPresenter;
        }

        public static MvxAndroidSetup GetOrCreateSetup(Context applicationContext)
        {
            Console.WriteLine("GetOrCreateSetup called on: " + System.Threading.Thread.CurrentThread.ManagedThreadId + " Name: " + System.Threading.Thread.CurrentThread.Name);
            return null;
        }

        /// <summary>
        /// Copies every base option unchanged except singleton circular-reference detection, which
        /// is turned off.
        /// </summary>
        protected override IMvxIocOptions CreateIocOptions()
        {
            var options = base.CreateIocOptions();
            return new MvxIocOptions 
            { 
                CheckDisposeIfPropertyInjectionFails = options.CheckDisposeIfPropertyInjectionFails,
                PropertyInjectorOptions = options.PropertyInjectorOptions,
                PropertyInjectorType = options.PropertyInjectorType,
                TryToDetectDynamicCircularReferences = options.TryToDetectDynamicCircularReferences,
                TryToDetectSingletonCircularReferences = false
            };
        }

        protected override MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
        {
            return new LifetimeMonitor();
        }

        protected override void InitializeViewDispatcher()
        {
            new ViewDispatcherSingleton();
        }

        /// <summary>
        /// Lets layout files name controls by a short prefix; for example, a PMC prefix resolves to
        /// the Chessboard views namespace.
        /// </summary>
        protected override IDictionary<string, string> ViewNamespaceAbbreviations
        {
            get
            {
                var holder = base.ViewNamespaceAbbreviations;
                holder["PM"] = "IXTADOR.IxneLio.Android.Controls";
                holder["PMT"] = "IXTADOR.IxneLio.Android.Controls.Tabs";
                holder["PMC"] = "IXTADOR.IxneLio.Android.Views.Chessboard";
                return holder;
            }
        }

        /// <summary>
        /// Adds the Converters type so that the value converters it holds are registered with the
        /// others.
        /// </summary>
        protected override List<Type> ValueConverterHolders
        {
            get
            {
                var holder = base.ValueConverterHolders;
                holder.Add(typeof(Converters));
                return holder;
            }
        }

        #region InitializeFirstChance
        /// <summary>
        /// Order matters: the network provider exists before the log sync service that takes it,
        /// and keyValueStore comes before dataStorage, which comes before the stores built on it.
        /// </summary>
        protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();

            _networkProvider = new NetworkProvider(CurrentContext);
            Mvx.RegisterSingleton<INetworkConnectionStatusProvider>(_networkProvider);

            // Ordinary settings and data go into the preferences file named dataStore; sign-in
            // keys use a separate file below.
            keyValueStore = new AndroidSharedPreferencesKeyValueStore(CurrentContext, "dataStore");
            dataStorage = new DataStorage(keyValueStore);
            Mvx.RegisterSingleton<IKeyValueStore>(keyValueStore);
            Mvx.RegisterSingleton<IDataStorage>(dataStorage);
            Mvx.RegisterSingleton<IStorageService>(new UserSettingsStore(dataStorage));

            // The sign-in keys are kept apart in a store of their own, which sign-out clears whole.
            authenticationContext = new AuthenticationContext(new EncryptingKeyValueStore(new AndroidSharedPreferencesKeyValueStore(CurrentContext, "secureStore"), System.Text.Encoding.ASCII.GetBytes("IxneLio!")));
            // Registered as an interface so that Mediator and other consumers resolve this same
            // instance.
            Mvx.RegisterSingleton<IAuthenticationContext>(authenticationContext);
            productStore = new ProductStore(dataStorage);
            Mvx.RegisterSingleton<IProductStore>(productStore);
            // One ProductService instance is registered under both IProductService interfaces, so
            // both namespaces share its state.
            productService = new ProductService();
            Mvx.RegisterSingleton<Shared.Business2.IProductService>(productService);
            Mvx.RegisterSingleton<Shared.Business.IProductService>(productService);
            logSynchronizationService = new LogSynchronizationService(dataStorage, new LogService(), _networkProvider);
            Mvx.RegisterSingleton<ILogSynchronizationService>(logSynchronizationService);

            var version = GetType().Assembly.GetName().Version;
            var applicationInformation = new Shared.Model.ApplicationInformation(version.ToString(), version.ToString(2));
            // Registered both as the concrete type and as the interface, so either lookup returns
            // the same object.
            Mvx.RegisterSingleton(applicationInformation);
            Mvx.RegisterSingleton<Shared.Business.IApplicationInformation>(applicationInformation);

            // The Android services are built on their first resolve, after the top activity
            // monitor of the platform step is registered.
            Mvx.LazyConstructAndRegisterSingleton<IAppCenterTracker, Services.AppCenter.AppCenterTrackerAndroid>();
            // The factory runs on first resolve and, at that point, resolves the lazily registered
            // tracker and reuses the short version name.
            Mvx.RegisterSingleton<Shared.Services.Analytics.IAnalyticsService>(() => new Services.Analytics.AnalyticsService(applicationInformation.VersionName, null, Mvx.Resolve<IAppCenterTracker>()));
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.DeviceUserManager.IDeviceUserManager, Services.DeviceUserManager.DeviceUserManager>();
            Mvx.LazyConstructAndRegisterSingleton<IConversionTrackingService, Services.ConversionTracking.ConversionTrackingService>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.DeviceActionsService.IDeviceActionsService, Services.DeviceActionService.AndroidDeviceActionService>();
            Mvx.LazyConstructAndRegisterSingleton<IVideoQualityResolver, AndroidVideoQualityResolver>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.Share.IShareIntentService, Services.Share.ShareIntentService>();
            Mvx.LazyConstructAndRegisterSingleton<IFacebookInviteService, Services.Facebook.FacebookInviteService>();
            Mvx.LazyConstructAndRegisterSingleton<IFacebookLoginService, FacebookLoginService>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.WebView.ICookieManager, Services.WebView.CookieManager>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.StaticEvent.IProductOfferMonitor, ProductOfferMonitor>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.PushNotification.IPushNotificationService, Services.PushNotification.PushNotificationService>();
            Mvx.LazyConstructAndRegisterSingleton<IRallaraTrainerMonitor, RallaraTrainerMonitor>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.Email.IEmailService, Services.Email.AndroidEmailService>();
            Mvx.LazyConstructAndRegisterSingleton<ICrashLogService, ALogService>();
            Mvx.LazyConstructAndRegisterSingleton<Shared.Services.Ads.IAdMonitor, AdMonitor>();
            Mvx.LazyConstructAndRegisterSingleton<IThirdPartyLoginProviderUi, AndroidThirdPartyLoginProviderUi>();
            // The billing service is registered under its concrete type so that the two
            // registrations below can share one instance.
            Mvx.LazyConstructAndRegisterSingleton<GooglePlayBillingService, GooglePlayBillingService>();
            // The method group defers resolution, so IGooglePlayBillingService yields the same
            // lazily built GooglePlayBillingService.
            Mvx.RegisterSingleton<IGooglePlayBillingService>(Mvx.Resolve<GooglePlayBillingService>);
            // Wraps that same billing service with the promotional event provider; both are
            // resolved only when IInAppBillingService is first requested.
            Mvx.RegisterSingleton<IInAppBillingService>(() => new PromotionalEventAwareInAppBillingService(Mvx.Resolve<GooglePlayBillingService>(), Mvx.Resolve<IPromotionalEventProvider>()));
            // Returns BoardController.Instance as it stands at first resolve; later resolves get
            // that same object.
            Mvx.RegisterSingleton<IBoardController>(() => Views.Chessboard.BoardController.Instance);
            // The Picasso instance for the application context is registered under its own type
            // and built on first resolve.
            Mvx.RegisterSingleton(() => Square.Picasso.Picasso.With(CurrentContext));
        }

        /// <summary>
        /// Built by IocConstruct, so every constructor parameter must already be resolvable from
        /// the container when InitializeLastChance runs.
        /// </summary>
        private class Mediator : IAuthenticationContextObserver, IUserProfileStoreObserver, IApplicationStateObserver
        {
            private readonly TrophiesStore trophiesStore;
            private readonly UserGameCenter userGameCenter;
            private readonly IUserInventory userInventoryAdapter;
            private readonly OnlineChallengeProvider onlineChallengeProvider;
            private readonly IAuthenticationContext authenticationContext;
            private readonly ILoginAndRegistrationService loginAndRegistrationService;
            private readonly IUserProfileStore userProfileStore;
            private readonly INetworkConnectionStatusProvider networkConnectionStatusProvider;
            private readonly IGameContext gameContext;
            private readonly PromotionalEventProvider promotionalEventProvider;
            private readonly IExternalProductService externalProductService;
            private readonly IInAppBillingService inAppBillingService;
            private readonly IUserWalletStore userWalletStore;
            private readonly Shared.Services.Achievements.IInGameActionService gameActionService;
            private readonly Shared.Services.Achievements.ILevelStore levelStore;
            private readonly ILogSynchronizationService logSynchronizationService;
            private readonly Shared.Services.PushNotification.IPushNotificationService pushNotificationService;
            private readonly IConversionTrackingService conversionTrackingService;
            /// <summary>
            /// Not set in the constructor; OnApplicationResumed resolves it each time the app
            /// resumes.
            /// </summary>
            private Shared.Services.UserSettingsProvider.IUserSettingsService userSettingsService;

            public Mediator(
                TrophiesStore trophiesStore, 
                UserGameCenter userGameCenter, 
                IUserInventory userInventoryAdapter, 
                OnlineChallengeProvider onlineChallengeProvider, 
                IAuthenticationContext authenticationContext, 
                ILoginAndRegistrationService loginAndRegistrationService, 
                IUserProfileStore userProfileStore, 
                INetworkConnectionStatusProvider networkConnectionStatusProvider, 
                IGameContext gameContext, 
                PromotionalEventProvider promotionalEventProvider, 
                IExternalProductService externalProductService, 
                IInAppBillingService inAppBillingService, 
                IUserWalletStore userWalletStore,
                Shared.Services.Achievements.IInGameActionService gameActionService,
                Shared.Services.Achievements.ILevelStore levelStore, 
                ILogSynchronizationService logSynchronizationService,
                Shared.Services.PushNotification.IPushNotificationService pushNotificationService,
                IConversionTrackingService conversionTrackingService)
            {
                this.trophiesStore = trophiesStore;
                this.userGameCenter = userGameCenter;
                this.userInventoryAdapter = userInventoryAdapter;
                this.onlineChallengeProvider = onlineChallengeProvider;
                this.authenticationContext = authenticationContext;
                this.loginAndRegistrationService = loginAndRegistrationService;
                this.userProfileStore = userProfileStore;
                this.networkConnectionStatusProvider = networkConnectionStatusProvider;
                this.gameContext = gameContext;
                this.promotionalEventProvider = promotionalEventProvider;
                this.externalProductService = externalProductService;
                this.inAppBillingService = inAppBillingService;
                this.userWalletStore = userWalletStore;
                this.gameActionService = gameActionService;
                this.levelStore = levelStore;
                this.logSynchronizationService = logSynchronizationService;
                this.pushNotificationService = pushNotificationService;
                this.conversionTrackingService = conversionTrackingService;
            }

            /// <summary>
            /// Authorizes the user, records the profile for crash reports, then fetches legacy
            /// store purchases and syncs trophies, game center and push registration. A failure
            /// there is logged, and the product sync and level update still run; errors from those
            /// last two propagate to the caller.
            /// </summary>
            public async Task OnUserSignedIn(IUserIdentity user)
            {
                Log.Info("User signed in...");

                user.Authorize();

                var userProfile = userProfileStore.Get();
                Log.RegisterCrashlyticsUserInfo(userProfile.Email, userProfile.Nickname, user.Id);

                // Starts empty, so when billing is unavailable or throws, the product sync runs
                // with no legacy purchases.
                IEnumerable<ProductPurchase> legacyPurchases = Enumerable.Empty<ProductPurchase>();

                //this operation is to migrate users that purchased using our old in-app billing service
                try
                {
                    if (await inAppBillingService.ServiceAvailable())
                    {
                        legacyPurchases = await inAppBillingService.GetPurchases();
                    }
                    
                    // These syncs share the try block with the purchase lookup, so an exception
                    // from GetPurchases skips them as well.
                    await trophiesStore.SyncAsync();
                    await userGameCenter.SyncAsync();
                    pushNotificationService.UpdateDeviceRegistration();
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "ERROR: OnUserSignedIn");
                }

                var productsResult = await externalProductService.SyncAsync(legacyPurchases);
                levelStore.UpdateLevels(productsResult.Levels);
            }

            /// <summary>
            /// Resets crash info to guest, clears the human profile in any running game, empties
            /// the wallet, then syncs products with whatever legacy purchases the store still
            /// reports.
            /// </summary>
            public async Task OnUserSignedOut()
            {
                Log.Info("User signed out...");
                Log.RegisterCrashlyticsUserInfo("guest", "guest", "guest");

                await onlineChallengeProvider.UpdateAsync(null); //needed to update password change on same session
                UpdateGameContextHumanProfile(null);

                userWalletStore.Clear();

                IEnumerable<ProductPurchase> legacyPurchases = Enumerable.Empty<ProductPurchase>();
                try
                {
                    // A failure here is only logged, and the sync below runs with an empty list.
                    if (await inAppBillingService.ServiceAvailable())
                    {
                        legacyPurchases = await inAppBillingService.GetPurchases();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "User signed out, Error while getting purchases");
                }

                await externalProductService.SyncAsync(legacyPurchases);
            }

            /// <summary>
            /// Refreshes the stored profile from the server; a null result leaves the stored
            /// profile unchanged, and errors are logged rather than thrown.
            /// </summary>
            public async Task OnUserValidated(IUserIdentity user)
            {
                try
                {
                    var loginResult = await loginAndRegistrationService.GetProfile();
                    if (loginResult != null)
                    {
                        await userProfileStore.Save(loginResult);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "Mediator: unable to get user profile");
                }
            }

            /// <summary>
            /// Only a BasicUserIdentity, which carries a username and password, is logged in again;
            /// other identity types are ignored. The method returns quietly when offline or when
            /// either the login or the profile lookup yields null.
            /// </summary>
            public async Task OnUserInvalidated(IUserIdentity user)
            {
                BasicUserIdentity identity = user as BasicUserIdentity;
                if (identity != null)
                {
                    if (!networkConnectionStatusProvider.IsNetworkAvailable())
                        return;

                    try
                    {
                        var logged = await loginAndRegistrationService.Login(identity.Username, identity.Password);
                        if (logged == null)
                            return;

                        var loginResult = await loginAndRegistrationService.GetProfile(logged);
                        if (loginResult == null)
                            return;

                        // The new identity is signed in before the profile is saved.
                        await authenticationContext.SignIn(loginResult.UserIdentity);
                        await userProfileStore.Save(loginResult.UserProfile);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "OnUserInvalidated error");
                    }
                }
            }

            public async Task OnUserRegistered()
            {
            }

            /// <summary>
            /// Pushes the new profile to online challenges and to any running game, then reloads
            /// ads if the top activity is an AdsActivity.
            /// </summary>
            public async Task OnUserProfileUpdated(UserProfile userProfile)
            {
                Log.Info("UserProfile updated...");

                await onlineChallengeProvider.UpdateAsync(userProfile);
                UpdateGameContextHumanProfile(userProfile);

                var baseActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>()?.Activity as AdsActivity;
                if (baseActivity != null)
                {
                    baseActivity.LoadAds();
                }
            }

            /// <summary>
            /// Does nothing when no game is running; a null profile is passed straight to
            /// FromUserProfile, which is how sign-out clears it.
            /// </summary>
            private void UpdateGameContextHumanProfile(UserProfile userProfile)
            {
                Log.Info("Game context human profile updated...");

                if (gameContext.Game != null)
                {
                    gameContext.Game.HumanPlayer.Profile = ChessPlayerProfile.FromUserProfile(userProfile);
                }
            }

            /// <summary>
            /// Online challenges are refreshed from the stored profile. A signed-in user then syncs
            /// trophies and game center, while a guest syncs legacy purchases and levels instead.
            /// Both paths end with log sync, push registration and launch tracking.
            /// </summary>
            public async Task OnApplicationResumed()
            {
                Log.Info("Application resumed...");
                userSettingsService = Mvx.Resolve<Shared.Services.UserSettingsProvider.IUserSettingsService>();

                await onlineChallengeProvider.UpdateAsync(userProfileStore.Get());

                if (authenticationContext.User != null)
                {
                    try
                    {
                        await trophiesStore.SyncAsync();
                        await userGameCenter.SyncAsync();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Application resume, error wyth sync trophies and game Center");
                    }
                }

                // The check is repeated rather than using else, so the guest branch uses User as
                // it stands after the awaits above.
                if (authenticationContext.User == null)
                {
                    IEnumerable<ProductPurchase> legacyPurchases = Enumerable.Empty<ProductPurchase>();
                    try
                    {
                        if (await inAppBillingService.ServiceAvailable())
                        {
                            legacyPurchases = await inAppBillingService.GetPurchases();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Error while getting purchases - application resume");
                    }

                    var productsResult = await externalProductService.SyncAsync(legacyPurchases);
                    levelStore.UpdateLevels(productsResult.Levels);
                    Log.RegisterCrashlyticsUserInfo("guest", "guest", "guest");
                }

                // Not awaited; log synchronisation runs on while the remaining calls proceed.
                logSynchronizationService.SyncAsync();
                pushNotificationService.UpdateDeviceRegistration();
                conversionTrackingService.FinishedLaunching();
            }               

            /// <summary>
            /// Offline currency is synced only as the app closes.
            /// </summary>
            public async Task OnApplicationClosing()
            {
                Log.Info("Application closing...");

                await userWalletStore.SyncAsyncOfflineCurrency();
            }
        }
        #endregion

        #region InitializeLastChance
        /// <summary>
        /// Runs after all first-chance registrations, so the Mediator and the social wizard state
        /// can resolve their dependencies.
        /// </summary>
        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();

            // The mediator observes sign-in, profile and application state changes; the social
            // wizard's state hears of sign-ins first, so a new user gets the privacy step.
            var mediator = Mvx.IocConstruct<Mediator>();
            Mvx.RegisterSingleton<IApplicationStateObserver>(mediator);
            // Observers are added in order, so the wizard state is attached first and the mediator
            // after it.
            authenticationContext.AddObserver((IAuthenticationContextObserver)Mvx.Resolve<Shared.Services.SocialsWizard.ISocialMediaWizardState>());
            authenticationContext.AddObserver(mediator);
            Mvx.Resolve<IUserProfileStore>().AddObserver(mediator);

            // Blocks startup until the default product settings task finishes, then seeds the
            // product store with them.
            var defaultProducts = productService.GetDefaultProductSettings().Result;
            productStore.Bootstrap(defaultProducts.Products);

            // Constructed here so that its constructor can resolve the top-activity monitor and
            // the user settings service from the container.
            Mvx.RegisterSingleton<ISoundService>(new SoundService());

            try
            {
                // Waits up to ten seconds; on timeout, startup continues while the bootstrap task
                // keeps running. A fault inside the time limit throws and is logged below.
                authenticationContext.Bootstrap().Wait(TimeSpan.FromSeconds(10));
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error when bootstrapping Authentication Context");
            }
        }

        #endregion       
    }
}
