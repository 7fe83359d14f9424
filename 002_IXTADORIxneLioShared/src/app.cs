/*
 * Sets up the shared app. The constructor stores the platform settings in a static property.
 * Initialize sets MainViewModel as the start screen, loads the embedded configurations, builds the
 * user settings and resource handlers, and registers the services with the Mvx container. Most
 * registrations are lazy, so a service and its dependencies are built only on first resolve.
 * Several concrete singletons are exposed under interfaces through factories that resolve the
 * concrete type, so every interface yields the same instance.
 */
namespace IXTADOR.IxneLio.Shared
{
	using Cirrious.MvvmCross.ViewModels;
	using IXTADOR.IxneLio.Shared.Business;
	using IXTADOR.IxneLio.Shared.Business2;
	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.Services.Achievements;
	using IXTADOR.IxneLio.Shared.Services.Cache;
	using IXTADOR.IxneLio.Shared.Services.Feed;
	using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
	using IXTADOR.IxneLio.Shared.Services.HighScores;
	using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
	using IXTADOR.IxneLio.Shared.Services.InAppBilling;
	using IXTADOR.IxneLio.Shared.Services.Localization;
	using IXTADOR.IxneLio.Shared.Services.Notification;
	using IXTADOR.IxneLio.Shared.Services.PushNotification;
	using IXTADOR.IxneLio.Shared.Services.Share;
	using IXTADOR.IxneLio.Shared.Services.SocialsWizard;
	using IXTADOR.IxneLio.Shared.Services.Trainings;
	using IXTADOR.IxneLio.Shared.Socials;
	using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
	using IXTADOR.IxneLio.Shared.Storage;
	using IXTADOR.IxneLio.Shared.ViewModels;
	using IXTADOR.IxneLio.Shared.ViewModels.Base;
	using Cirrious.CrossCore;
	using Cirrious.MvvmCross.Plugins.File;

	public class App : MvxApplication
	{
		/// <summary>
		/// Static, so the last App constructed sets the value that every caller sees; Initialize
		/// reads it, so the constructor must run first.
		/// </summary>
		public static SystemSettings SystemSettings { get; set; }

		public App(SystemSettings settings)
		{
			App.SystemSettings = settings;
		}

		private IResourceHandler literalTranslationsResourceHandler;

		public override void Initialize()
		{
			RegisterAppStart<MainViewModel>();
			// Gives null when the embedded Configuration.xml is missing.
			var config = Configuration.FromSharedEmbeddedResource();
			var businessConfig = BusinessConfiguration.FromSharedEmbeddedResource();
			// Resolved immediately, so IStorageService must already be registered when Initialize
			// runs.
			var storageService = Mvx.Resolve<IStorageService>();
			// This one settings provider is reused below by the resource handler and the country
			// handler.
			var userSettingsProvider = new UserSettingsProvider(storageService, config);
			Mvx.RegisterSingleton(config);
			Mvx.RegisterSingleton(businessConfig);
			Mvx.RegisterSingleton<IUserSettingsService>(userSettingsProvider);
			// Resource lookups check the literal translation table first and then fall through to
			// the ResourceHandler built over the user settings.
			this.literalTranslationsResourceHandler = new LiteralTranslationsResourceHandler(new ResourceHandler(userSettingsProvider));
			// Registered under IResourceHandler, the field's type, which is the type
			// BoolExtensions.ConvertToText resolves.
			Mvx.RegisterSingleton(this.literalTranslationsResourceHandler);
			Mvx.RegisterSingleton<IHtmlPageProvider>(new Services.HtmlPageProvider.StaticHtmlPageProvider.StaticHtmlPageProvider());
			Mvx.RegisterSingleton<ICountryHandler>(new SharedCountryHandler(userSettingsProvider));

			// The server's services, then the shared stores and providers over them; each is built on
			// its first resolve, so the platform's registrations may still come after this.
			Mvx.LazyConstructAndRegisterSingleton<IUserService, UserService>();
			Mvx.LazyConstructAndRegisterSingleton<IResetUserPasswordService, ResetUserPasswordService>();
			Mvx.LazyConstructAndRegisterSingleton<IRatingService, RatingService>();
			Mvx.LazyConstructAndRegisterSingleton<IAchievementsService, AchievementsService>();
			Mvx.LazyConstructAndRegisterSingleton<ISocialBellService, SocialBellService>();
			Mvx.LazyConstructAndRegisterSingleton<IPointTransactionService, PointTransactionService>();
			Mvx.LazyConstructAndRegisterSingleton<IShareService, ShareService>();
			Mvx.LazyConstructAndRegisterSingleton<IUserConnectionService, UserConnectionService>();
			// These four are registered under their concrete types, so consumers resolve the
			// classes themselves.
			Mvx.LazyConstructAndRegisterSingleton<EventService, EventService>();
			Mvx.LazyConstructAndRegisterSingleton<GameStatsService, GameStatsService>();
			Mvx.LazyConstructAndRegisterSingleton<HighScoreService, HighScoreService>();
			Mvx.LazyConstructAndRegisterSingleton<TrophyService, TrophyService>();

			// Captured into the factory lambdas below, so reassigning App.SystemSettings later
			// does not change the value those factories use.
			var platform = App.SystemSettings.PlatformType;
			Mvx.LazyConstructAndRegisterSingleton<IDialogCallbackService, DialogCallbackService>();
			Mvx.LazyConstructAndRegisterSingleton<ICacheProvider, MemoryCacheProvider>();
			Mvx.LazyConstructAndRegisterSingleton<IUserProfileStore, UserProfileStore>();
			Mvx.LazyConstructAndRegisterSingleton<IUserWalletHistory, BrainPowerWalletHistory>();
			Mvx.LazyConstructAndRegisterSingleton<IUserWalletStore, UserWalletStore>();
			Mvx.LazyConstructAndRegisterSingleton<ITrophiesSynchronizationService, TrophiesSynchronizationService>();
			Mvx.LazyConstructAndRegisterSingleton<TrophiesStore, TrophiesStore>();
			// Passing Mvx.Resolve<TrophiesStore> as the factory makes ITrophiesStore yield the
			// same instance as TrophiesStore; the same pattern recurs below for several services.
			Mvx.RegisterSingleton<ITrophiesStore>(Mvx.Resolve<TrophiesStore>);
			Mvx.LazyConstructAndRegisterSingleton<IUserTrophiesStore, UserTrophiesStore>();
			// The adapter combines an internal and an external inventory built from the same data
			// storage, product store, platform and authentication context, all resolved only when
			// the inventory is first requested.
			Mvx.RegisterSingleton<IUserInventory>(() => new UserInventoryAdapter(
				new UserInternalInventory(Mvx.Resolve<IDataStorage>(), Mvx.Resolve<IProductStore>(), platform, Mvx.Resolve<IAuthenticationContext>()),
				new UserExternalInventory(Mvx.Resolve<IDataStorage>(), Mvx.Resolve<IProductStore>(), platform, Mvx.Resolve<IAuthenticationContext>())));
			Mvx.RegisterSingleton<IProfilePictureService>(() => new LocalProfilePictureStore(Mvx.Resolve<IAuthenticationContext>(), Mvx.Resolve<IMvxFileStore>(), "ProfilePictures"));
			Mvx.LazyConstructAndRegisterSingleton<PromotionalEventProvider, PromotionalEventProvider>();
			Mvx.RegisterSingleton<IPromotionalEventProvider>(Mvx.Resolve<PromotionalEventProvider>);
			Mvx.LazyConstructAndRegisterSingleton<IPurchasingService, PurchasingService>();
			// Takes the IProductService from Business, while the game center service below takes
			// the one from Business2.
			Mvx.RegisterSingleton<IExternalPurchasingService>(() => new ExternalPurchasingService(Mvx.Resolve<Business.IProductService>(), Mvx.Resolve<IAuthenticationContext>(), Mvx.Resolve<IUserProfileStore>(), Mvx.Resolve<IProductStore>(), platform));
			Mvx.LazyConstructAndRegisterSingleton<IRandomProductHelper, RandomProductHelper>();
			// Built on first request from ten resolved dependencies plus the platform, including
			// the purchasing services and inventory registered above.
			Mvx.RegisterSingleton<IExternalProductService>(() => new GameCenterProductService(Mvx.Resolve<IUserWalletStore>(), Mvx.Resolve<Business2.IProductService>(),
				Mvx.Resolve<IAuthenticationContext>(), Mvx.Resolve<IUserProfileStore>(), Mvx.Resolve<IExternalPurchasingService>(), Mvx.Resolve<IProductStore>(),
				Mvx.Resolve<Services.Network.INetworkConnectionStatusProvider>(), Mvx.Resolve<IUserInventory>(), Mvx.Resolve<IPurchasingService>(), platform, Mvx.Resolve<IRandomProductHelper>()));
			Mvx.LazyConstructAndRegisterSingleton<UserGameCenter, UserGameCenter>();
			Mvx.RegisterSingleton<IUserGameCenter>(Mvx.Resolve<UserGameCenter>);
			Mvx.LazyConstructAndRegisterSingleton<ILiveChallengeQualificationService, LiveChallengeQualificationService>();
			Mvx.LazyConstructAndRegisterSingleton<LiveChallenge, LiveChallenge>();
			// Registered under the concrete OnlineChallengeProvider type inferred from the lambda,
			// with an empty array of live challenges; the next registration exposes it as
			// IOnlineChallengeProvider.
			Mvx.RegisterSingleton(() => new OnlineChallengeProvider(Mvx.Resolve<LiveChallenge>(), new OnlineLiveChallenge[0], Mvx.Resolve<IUserGameCenter>(),
				Mvx.Resolve<IPromotionalEventProvider>(), Mvx.Resolve<IAuthenticationContext>(), Mvx.Resolve<EventService>(), Mvx.Resolve<IKeyValueStore>()));
			Mvx.RegisterSingleton<IOnlineChallengeProvider>(Mvx.Resolve<OnlineChallengeProvider>);
			Mvx.LazyConstructAndRegisterSingleton<IGameStatsService, GameStatsProvider>();
			Mvx.LazyConstructAndRegisterSingleton<IHighScoresService, HighScoresProvider>();
			// One caching wrapper over SocialsService, given a five-minute span, serves as both
			// ISocialCacheService and ISocialsService.
			Mvx.RegisterSingleton(() => new SocialsMemoryCachedService(new SocialsService(Mvx.Resolve<IUserConnectionService>(), Mvx.Resolve<IAuthenticationContext>()),
				Mvx.Resolve<IAuthenticationContext>(), Mvx.Resolve<IGameStatsService>(), System.TimeSpan.FromMinutes(5)));
			Mvx.RegisterSingleton<ISocialCacheService>(Mvx.Resolve<SocialsMemoryCachedService>);
			Mvx.RegisterSingleton<ISocialsService>(Mvx.Resolve<SocialsMemoryCachedService>);
			Mvx.LazyConstructAndRegisterSingleton<ILoginAndRegistrationService, LoginAndRegistrationService>();
			Mvx.LazyConstructAndRegisterSingleton<ITempUserStorage, TempUserStorage>();
			Mvx.LazyConstructAndRegisterSingleton<IGDPRSettingsStore, GDPRSettingsStore>();
			Mvx.LazyConstructAndRegisterSingleton<IShareServiceProvider, ShareServiceProvider>();
			Mvx.RegisterSingleton<ITrainingsService>(() => new TrainingsProvider(Mvx.Resolve<IUserInventory>(), Mvx.Resolve<IPromotionalEventProvider>(),
				Mvx.Resolve<Services.IVideoQualityResolver>(), Mvx.Resolve<IProductStore>(), platform));
			Mvx.LazyConstructAndRegisterSingleton<ISocialMediaWizardState, SocialMediaWizardState>();
			// Combines two feed services with the shared cache provider.
			Mvx.RegisterSingleton<IFeedProvider>(() => new FeedProvider(new NewsFeedServices(), new TwitterFeedService(), Mvx.Resolve<ICacheProvider>()));
			Mvx.LazyConstructAndRegisterSingleton<ILevelStore, LevelStore>();
			Mvx.LazyConstructAndRegisterSingleton<BrainPointsGameActionService, BrainPointsGameActionService>();
			// The same BrainPointsGameActionService instance answers both IManaService and
			// IInGameActionService.
			Mvx.RegisterSingleton<IManaService>(Mvx.Resolve<BrainPointsGameActionService>);
			Mvx.RegisterSingleton<IInGameActionService>(Mvx.Resolve<BrainPointsGameActionService>);
			Mvx.LazyConstructAndRegisterSingleton<IDeviceRegistrationStore, DeviceRegistrationStore>();
			Mvx.LazyConstructAndRegisterSingleton<IGameContextStore, GameContextStore>();
			Mvx.LazyConstructAndRegisterSingleton<IChessPieceColorProvider, ChessPieceColorRandomizer>();
			Mvx.LazyConstructAndRegisterSingleton<IGameContext, GameContext>();
			Mvx.LazyConstructAndRegisterSingleton<IGameDifficultiesProvider, GameDifficultiesProvider>();
			Mvx.LazyConstructAndRegisterSingleton<IVideoDownloadManager, VideoDownloadManager>();
			Mvx.LazyConstructAndRegisterSingleton<IBellViewModel, BellViewModel>();
			// Registered as a type rather than a singleton, so each resolve builds a new
			// ProgressIndicator.
			Mvx.RegisterType<ProgressIndicator, ProgressIndicator>();
		}
	}
}
