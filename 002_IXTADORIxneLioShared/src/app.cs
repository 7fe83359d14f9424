namespace IXTADOR.IxneLio.Shared
{
	using Cirrious.MvvmCross.ViewModels;
	using IXTADOR.IxneLio.Shared.Business;
	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
	using IXTADOR.IxneLio.Shared.Services.Localization;
	using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
	using IXTADOR.IxneLio.Shared.Storage;
	using IXTADOR.IxneLio.Shared.ViewModels;
	using Cirrious.CrossCore;

	/// <summary>
	/// Application entry that keeps the platform settings in a static property and registers shared
	/// services.
	/// </summary>
	public class App : MvxApplication
	{
		public static SystemSettings SystemSettings { get; set; }

		public App(SystemSettings settings)
		{
			App.SystemSettings = settings;
		}

		private IResourceHandler literalTranslationsResourceHandler;

		/// <summary>
		/// IStorageService must already be registered by the platform before this runs, since it is
		/// resolved here.
		/// </summary>
		public override void Initialize()
		{
			RegisterAppStart<MainViewModel>();
			var config = Configuration.FromSharedEmbeddedResource();
			var businessConfig = BusinessConfiguration.FromSharedEmbeddedResource();
			var storageService = Mvx.Resolve<IStorageService>();
			var userSettingsProvider = new UserSettingsProvider(storageService, config);
			Mvx.RegisterSingleton(config);
			Mvx.RegisterSingleton(businessConfig);
			Mvx.RegisterSingleton<IUserSettingsService>(userSettingsProvider);
			// Composed phrases are resolved first and every other key falls through to the plain
			// resource handler.
			this.literalTranslationsResourceHandler = new LiteralTranslationsResourceHandler(new ResourceHandler(userSettingsProvider));
			Mvx.RegisterSingleton(this.literalTranslationsResourceHandler);
			Mvx.RegisterSingleton<IHtmlPageProvider>(new Services.HtmlPageProvider.StaticHtmlPageProvider.StaticHtmlPageProvider());
			Mvx.RegisterSingleton<ICountryHandler>(new SharedCountryHandler(userSettingsProvider));
		}
	}
}
