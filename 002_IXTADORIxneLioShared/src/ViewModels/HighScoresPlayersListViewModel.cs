/*
 * Loads and holds the high score player list for one level. Init stores the level and title, then
 * Start awaits UpdateHighScorePlayersItems through InvokeService. That method asks the high score
 * service for the players of the stored Level and publishes the result through Items. Level is
 * kept as view model state, so the stored level is what later fetches use.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Highscores list")]
    [InternetConnectionRequired("NetForScores")]
    public class HighScoresPlayersListViewModel : BaseViewModel
    {
        /// <summary>
        /// The service call reads only this value, so Init must set it before Start triggers the
        /// fetch.
        /// </summary>
        [ViewModelState]
        protected int Level { get; set; }
        private string title;
        private IList<HighScoreListItem> _items;
        public IList<HighScoreListItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                // Change notification lets bound list views refresh when the whole list is
                // replaced.
                RaisePropertyChanged(() => Items);
            }
        }

        public void Init(int level, string title)
        {
            Level = level;
            Title = title;
        }

        private readonly IHighScoresService highScoresService;
        private readonly ICountryHandler countryHandler;

        public HighScoresPlayersListViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IHighScoresService highScoresService, ICountryHandler countryHandler)
            : base(dialogService, authenticationContext)
        {
            this.highScoresService = highScoresService;
            this.countryHandler = countryHandler;
        }

        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
            }
        }

        private Command<HighScoreListItem> itemSelected;

        public ICommand ItemSelected
        {
            get { return this.itemSelected; }
        }

        /// <summary>
        /// Because this is async void, callers cannot await the load, and the boolean result of the
        /// update is discarded here.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await InvokeService(UpdateHighScorePlayersItems, false);
        }

        /// <summary>
        /// Returns true only when the service yields a non-null list; on null, Items keeps its
        /// previous value and false is returned.
        /// </summary>
        public async Task<bool> UpdateHighScorePlayersItems()
        {
            var items = await InvokeService(() => this.highScoresService.GetHighScorePlayersItems(Level), false);
            if (items != null)
            {
                this.Items = items;
                return true;
            }

            return false;
        }
    }
}
