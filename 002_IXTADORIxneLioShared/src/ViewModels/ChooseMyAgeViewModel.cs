/*
 * A level-selection screen lets the user step through difficulties from a provider, pick an age or
 * premium months through dialogs, buy a level upgrade, and start a game. Every selection change
 * notifies dependent properties and commands. Selections other than upgrade placeholders are saved
 * to data storage as total months under "ChooseMyAge.SelectedBaseAge", and Start restores that
 * value. Purchase events from the external purchasing service are subscribed in the constructor
 * and removed in Dispose. When the inventory has extra levels, these events drop the
 * LevelUpgradeDiffficultyViewModel entries and recompute CanUpgrade and CanSelectMonth. A country
 * dialog view model lists top countries ahead of the full country list.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using Business;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using Model;
    using Navigation;
    using Services.Analytics;
    using Services.HighScores;
    using Services.InAppBilling;
    using Services.Localization;
    using Storage;
    using Base;

    [HistoryEnabled(false)]
    [GoogleAnalytics("Choose level")]
    public class ChooseMyAgeViewModel : BaseViewModel, IDisposable
    {
        private GameDifficultyViewModel selectedDifficulty;
        /// <summary>
        /// Starts as a list copy of the provider's difficulties and is replaced by a filtered copy
        /// once extra levels are owned, so IndexOf and indexing in the commands always see the
        /// current list.
        /// </summary>
        private IList<GameDifficultyViewModel> difficulties;
        private readonly ICommand letsPlay;
        private readonly MvxCommand selectPreviousDifficulty;
        private readonly MvxCommand selectNextDifficulty;
        
        private readonly MvxCommand selectAge;
        private readonly MvxCommand upgrade;
        private bool canUpgrade;
        private bool canSelectMonth;
        private readonly IMvxCommand selectMonth;

        private readonly IGameContext gameContext;
        private readonly IUserProfileStore userProfileStore;
        private readonly IUserInventory userInventory;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;
        private readonly IDataStorage dataStorage;

        private readonly IAnalyticsService analyticsService;
        private readonly IExternalPurchasingService externalPurchasingService;

        /// <summary>
        /// Setting an equal age returns early; otherwise the first difficulty whose BaseAge equals
        /// the value is chosen, falling back to the first difficulty when none matches.
        /// </summary>
        [ViewModelState(typeof(RallaraAgeConverter))]
        protected RallaraAge SelectedBaseAge
        {
            get { return this.SelectedDifficulty.BaseAge; }
            set
            {
                if (this.SelectedDifficulty.BaseAge.Equals(value))
                {
                    return;
                }

                this.SelectedDifficulty = this.Difficulties.FirstOrDefault(d => d.BaseAge.Equals(value))
                                          ?? this.Difficulties.First();
            }
        }

        public GameDifficultyViewModel SelectedDifficulty
        {
            get { return this.selectedDifficulty; }
            // The equality check is by reference, so reassigning the same instance persists and
            // notifies nothing.
            set
            {
                if (this.selectedDifficulty == value)
                {
                    return;
                }

                this.selectedDifficulty = value;

                // Upgrade placeholders are not saved, so the stored age stays that of the last
                // playable level.
                if (!(value is LevelUpgradeDiffficultyViewModel))
                {
                    this.dataStorage.UpdateStoredObject("ChooseMyAge.SelectedBaseAge", this.selectedDifficulty.BaseAge.TotalMonths);
                }

                this.RaisePropertyChanged(() => this.SelectedDifficulty);
                this.RaisePropertyChanged(() => this.PremiumMonthsNumber);
                this.RaisePropertyChanged(() => this.CanPlayLevel);
                this.RaisePropertyChanged(() => this.IsUpgradeLevel);
                // Previous and next availability depend on the new selection's position in the
                // list, so both must be re-evaluated here.
                this.selectNextDifficulty.RaiseCanExecuteChanged();
                this.selectPreviousDifficulty.RaiseCanExecuteChanged();
                this.CanUpgradeRefresh();
                this.CanSelectMonthRefresh();
                // Setting this raises notifications for all properties, so every selection change
                // refreshes the whole view.
                this.UserHasStartedInteraction = true;
            }
        }

        /// <summary>
        /// Month choice needs an upgradeable level, owned extra levels, and a challenge that allows
        /// more than base difficulties.
        /// </summary>
        private void CanSelectMonthRefresh()
        {
            this.CanSelectMonth = this.SelectedDifficulty is UpgradeableGameDifficultyViewModel &&
                                  this.userInventory.HasExtraLevels() &&
                                  !this.onlineChallengeProvider.CurrentChallenge.SupportsBaseDifficultiesOnly;
        }

        /// <summary>
        /// Mirrors CanSelectMonthRefresh but requires extra levels not to be owned, so CanUpgrade
        /// and CanSelectMonth are never both true for the same inventory state.
        /// </summary>
        private void CanUpgradeRefresh()
        {
            this.CanUpgrade = this.SelectedDifficulty is UpgradeableGameDifficultyViewModel &&
                              !this.userInventory.HasExtraLevels() &&
                              !this.onlineChallengeProvider.CurrentChallenge.SupportsBaseDifficultiesOnly;
        }

        public IEnumerable<GameDifficultyViewModel> Difficulties
        {
            get { return this.difficulties; }
        }

        public ICommand LetsPlay
        {
            get { return this.letsPlay; }
        }

        public ICommand SelectPreviousDifficulty
        {
            get { return this.selectPreviousDifficulty; }
        }

        public ICommand SelectNextDifficulty
        {
            get { return this.selectNextDifficulty; }
        }

        public ICommand SelectAge
        {
            get { return this.selectAge; }
        }

        public ICommand Upgrade
        {
            get { return this.upgrade; }
        }

        public bool CanUpgrade
        {
            get { return this.canUpgrade; }
            private set
            {
                this.canUpgrade = value;
                this.RaisePropertyChanged(() => this.CanUpgrade);
            }
        }

        public bool CanSelectMonth
        {
            get { return this.canSelectMonth; }
            private set
            {
                this.canSelectMonth = value;
                this.RaisePropertyChanged(() => this.CanSelectMonth);
            }
        }

        /// <summary>
        /// Always the inverse of IsUpgradeLevel; an upgrade placeholder cannot be played.
        /// </summary>
        public bool CanPlayLevel
        {
            get { return !(this.SelectedDifficulty is LevelUpgradeDiffficultyViewModel); }
        }

        public bool IsUpgradeLevel => this.SelectedDifficulty is LevelUpgradeDiffficultyViewModel;

        public ICommand SelectMonth
        {
            get { return this.selectMonth; }
        }
     
		/// <summary>
		/// Reads the field directly; any selection that is not upgradeable reports 0 months.
		/// </summary>
		public int PremiumMonthsNumber
	    {
		    get
			{
                var d = this.selectedDifficulty as UpgradeableGameDifficultyViewModel;
                return d != null ? d.Months : 0;
            }
		}

		private bool _userHasStartedInteraction;
        private readonly MvxInteraction _userPending;

        /// <summary>
        /// The setter raises all properties on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool UserHasStartedInteraction
        {
            get { return this._userHasStartedInteraction; }
            set
            {
                this._userHasStartedInteraction = value;
                this.RaisePropertyChanged(() => UserHasStartedInteraction);
                this.RaiseAllPropertiesChanged();
            }
        }

        public IMvxInteraction UserPending => this._userPending;
        /// <summary>
        /// The dialog result is ignored; inventory state is re-read in OnPurchaseAdded instead.
        /// </summary>
        public void LevelUpgradeBought(bool result)
        {
            this.OnPurchaseAdded(this, new EventArgs());
        }

        /// <summary>
        /// async void with no awaits, so the method runs synchronously.
        /// </summary>
        public override async void Start()
		{
			base.Start();

            if (this.userInventory.HasExtraLevels())
            {
                // Placeholders are removed before the stored age is restored, so restoring cannot
                // select one of them.
                this.difficulties = this.difficulties.Where(d => !(d is LevelUpgradeDiffficultyViewModel)).ToList();
            }
            
            var profileAge = this.dataStorage.GetStoredObject<int>("ChooseMyAge.SelectedBaseAge");
            // Only positive stored values are restored; 0 leaves the constructor's first
            // difficulty selected.
            if (profileAge > 0)
            {
                // Example: a stored 96 becomes RallaraAge(96), and the difficulty whose BaseAge
                // equals it is selected.
                this.SelectedBaseAge = new RallaraAge(profileAge);
            }

            // Restoring a selection sets the flag to true through the SelectedDifficulty setter,
            // so it is reset here to mark that no user interaction has happened yet.
            this.UserHasStartedInteraction = false;
        }

		/// <summary>
		/// Called for purchase events and for upgrade dialog results alike.
		/// </summary>
		private void OnPurchaseAdded(object sender, EventArgs args)
		{
			if (this.userInventory.HasExtraLevels())
			{
				// The selected instance may now be absent from the list. In that case IndexOf
				// returns -1, which enables next (moving to index 0) and disables previous.
				difficulties = difficulties.Where(d => !(d is LevelUpgradeDiffficultyViewModel)).ToList();
				RaisePropertyChanged(() => Difficulties);

				// A selection whose Age is 0 months is moved to the difficulty aged 8*12 = 96
				// months; First throws if the filtered list has none.
				if (SelectedDifficulty.Age.TotalMonths == 0)
				{
					SelectedDifficulty = Difficulties.First(d => d.Age.TotalMonths == 8*12);
				}
			}

			CanSelectMonthRefresh();
			CanUpgradeRefresh();
			RaiseAllPropertiesChanged();
		}

		public ChooseMyAgeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IGameContext gameContext, IUserProfileStore userProfileStore, IUserInventory userInventory,
			IOnlineChallengeProvider onlineChallengeProvider, IDataStorage dataStorage, IAnalyticsService analyticsService, IExternalPurchasingService externalPurchasingService,
			IGameDifficultiesProvider gameDifficultiesProvider)
			: base(dialogService, authenticationContext)
		{
			// The list is materialized once; an empty provider result makes First throw here.
			this.difficulties = gameDifficultiesProvider.GetGameDifficulties().ToList();
			this.selectedDifficulty = this.difficulties.First();
			this.gameContext = gameContext;
			this.userProfileStore = userProfileStore;
			this.userInventory = userInventory;
			this.onlineChallengeProvider = onlineChallengeProvider;
			this.dataStorage = dataStorage;
			this.analyticsService = analyticsService;
			this.externalPurchasingService = externalPurchasingService;

            // Paired with the unsubscription in Dispose, which keeps the service from holding this
            // view model.
            this.externalPurchasingService.PurchaseAdded += OnPurchaseAdded;

			// The game starts with the full Age, including premium months, and the stored profile.
			// The analytics label uses the same age, e.g. "Level 96".
			this.letsPlay = new MvxCommand(() => {
				this.gameContext.StartNewGame(this.SelectedDifficulty.Age, this.userProfileStore.Get());
				Close(this);
				this.analyticsService.TrackEvent("Button click: Choose level and start game", "Level " + SelectedDifficulty.Age.TotalMonths, "Triggered on: Choose level screen");
				ShowViewModel<GameViewModel>();
			});

            // Example: with the selection at index 2, this moves to index 1; the CanExecute guard
            // keeps index 0 from going to -1.
            this.selectPreviousDifficulty = new MvxCommand(() =>
            {
                this.SelectedDifficulty = this.difficulties[this.difficulties.IndexOf(this.selectedDifficulty) - 1];
            },
                                                    () => this.difficulties.IndexOf(this.selectedDifficulty) > 0);

            // The guard stops at Count - 1, so the last difficulty cannot step past the end.
            this.selectNextDifficulty = new MvxCommand(() =>
            {
                this.SelectedDifficulty = this.difficulties[this.difficulties.IndexOf(this.selectedDifficulty) + 1];
            },
            () => this.difficulties.IndexOf(this.selectedDifficulty) < this.difficulties.Count - 1);

			RegisterCallback<RallaraAge>(a => this.RallaraAgeSelected(a));
			RegisterCallback<RallaraAge>(a => this.RallaraMonthsSelected(a));
			RegisterCallback<bool>(r => this.LevelUpgradeBought(r));

			this.selectAge = new MvxCommand(() => this.ShowDialog<RallaraAgeSelectionDialogViewModel, RallaraAge>(a => this.RallaraAgeSelected(a)));

            // The month dialog gets the base age in total months under "rallaraYears", not in
            // years.
            this.selectMonth = new MvxCommand(
                  () => this.ShowDialog<RallaraMonthSelectionDialogViewModel, RallaraAge>(a => this.RallaraMonthsSelected(a),
                    new MvxBundle(new Dictionary<string, string> {{"rallaraYears",this.selectedDifficulty.BaseAge.TotalMonths.ToString()}})));

            // Uses the first localized product of type UpgradeLevel and does nothing when there is
            // none. Consumable and non-consumable products open different dialogs, any other
            // category opens nothing, and both dialogs report back through LevelUpgradeBought.
            this.upgrade = new MvxCommand(() =>
            {
                var levelUpgrade = this.externalPurchasingService.LocalizedProducts.FirstOrDefault(p => p.ProductType == ProductTypes.UpgradeLevel);

                if (levelUpgrade == null)
                {
                    return;
                }

                if (levelUpgrade.ProductCategory == ProductCategory.Consumable)
                {
                    this.ShowDialog<ProductUpgradeViewModel, bool>(r => this.LevelUpgradeBought(r), new {productId = levelUpgrade.Id});
                }
                else if (levelUpgrade.ProductCategory == ProductCategory.NonConsumable)
                {
                    this.ShowDialog<InternalProductUpgradeViewModel, bool>(r => this.LevelUpgradeBought(r), new { productId = levelUpgrade.Id });
                }
            });
		}
        
        /// <summary>
        /// Unsubscribes before base disposal so the purchasing service no longer calls into this
        /// instance.
        /// </summary>
        public override void Dispose()
        {
            this.externalPurchasingService.PurchaseAdded -= this.OnPurchaseAdded;
            base.Dispose();
        }

	    /// <summary>
	    /// A null result means the dialog produced no age and leaves the selection unchanged.
	    /// </summary>
	    private void RallaraAgeSelected(RallaraAge rallaraAge)
	    {
	        if (rallaraAge == null)
	        {
	            return;
	        }

            // SingleOrDefault throws if two difficulties share the same BaseAge; no match falls
            // back to the first difficulty.
            this.SelectedDifficulty = this.Difficulties.SingleOrDefault(d => d.BaseAge.Equals(rallaraAge))
                                      ?? this.Difficulties.First();
	    }

        /// <summary>
        /// Months apply only to upgradeable difficulties; other selections ignore the result.
        /// </summary>
        private void RallaraMonthsSelected(RallaraAge rallaraAge)
        {
            if (rallaraAge == null)
                return;

            var m = this.selectedDifficulty as UpgradeableGameDifficultyViewModel;
            if (m == null)
                return;

            // When the years differ, the base difficulty is reselected first and must be
            // re-checked, since the fallback may not be upgradeable.
            if (rallaraAge.Years != this.SelectedDifficulty.BaseAge.Years)
            {
                this.RallaraAgeSelected(rallaraAge);
                m = this.selectedDifficulty as UpgradeableGameDifficultyViewModel;
                if (m == null)
                    return;
            }

            // m refers to the current selection, so after a switch the months go to the new
            // selection.
            m.Months = rallaraAge.Months;
            this.RaisePropertyChanged(() => this.PremiumMonthsNumber);
        }
    }

    /// <summary>
    /// Lists a "TopCountries" header with the most used countries, then an "AllCountries" header
    /// with every country, so a top country appears in both sections.
    /// </summary>
    public class CountrySelectionDialogViewModel : SingleSelectionDialogViewModel<string, Country>
    {
        protected ICountryHandler Countries = Mvx.GetSingleton<ICountryHandler>();
        protected Configuration Configuration = Mvx.GetSingleton<Configuration>();

        public CountrySelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext, false)
        {
        }

        protected override IEnumerable<ListItem<string>> GetItems()
        {
            var list = new[] { ListItem<string>.Header(Resources.GetString("TopCountries")) };

            return list
                .Concat(Countries.GetCountryList(Configuration.MostUsedCountries).Select(x => new ListItem<string>(x.CountryCode, x.Name)))
                .Concat(new[] { ListItem<string>.Header(Resources.GetString("AllCountries")) })
                .Concat(Countries.GetCountryList().Select(x => new ListItem<string>(x.CountryCode, x.Name)));
        }

        protected override Country GetSelectedItem(string selectedValue)
        {
            // Looks up the code in the full list; an unknown or null code yields null.
            return Countries.GetCountryList().FirstOrDefault(c => c.CountryCode == selectedValue);
        }
    }
}
