/*
 * Shows the high-score list for the current online challenge. On Start it loads the items from the
 * high-score service and publishes them through Items. Selecting a row other than a header
 * navigates to the players list for that row. The register command opens the login dialog; any
 * login result refreshes JoinViewVisible and reloads the items. JoinViewVisible and ChallengeName
 * are read live from the challenge provider's current challenge on every get.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("High Scores List")]
    [InternetConnectionRequired("NetForScores")]
    public class HighScoresListViewModel : BaseViewModel
    {
        public ICommand registerCommand;
        private readonly IHighScoresService highScoresService;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;
        protected ICommand selectItem;

        public bool JoinViewVisible
        {
            // The join view is shown whenever the current user is not qualified for the live
            // challenge.
            get { return !onlineChallengeProvider.CurrentChallenge.LiveChallenge.IsUserQualified; }
        }

        public ICommand OpenJoinLive
        {
            get { return registerCommand; }
        }

        public string ChallengeName
        {
            get { return onlineChallengeProvider.CurrentChallenge.LiveChallenge.Name; }
        }

        public HighScoresListViewModel(IHighScoresService highScoresService, IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext, ProgressIndicator progressIndicator,
            IOnlineChallengeProvider onlineChallengeProvider)
            : base(dialogService, authenticationContext)
        {
            this.highScoresService = highScoresService;
            this.onlineChallengeProvider = onlineChallengeProvider;
            RegisterCallback<LoginDialogResult>(r => UserRegistered(r));

            // A null indicator leaves the inherited progress field as it was.
            if (progressIndicator != null)
            {
                this.progress = progressIndicator;
            }

            Title = new Literal("HighScores");
            this.selectItem = new Command<HighScoreListItem>(itemToBeSelected =>
            {
                // Header rows only group the list, so selecting one does nothing.
                if (itemToBeSelected.RowType == HighScoreRowType.Header)
                {
                    return;
                }
                var tmp = itemToBeSelected;
                // The item's Value is passed on as the level together with its title.
                ShowViewModel<HighScoresPlayersListViewModel>(new { level = tmp.Value, title = tmp.Title });
            });
            this.registerCommand = new Command(() => ShowDialog<LoginViewModel, LoginDialogResult>(
                c => UserRegistered(c)));
        }

        /// <summary>
        /// Both the registered callback and the login dialog's own callback end here, whatever the
        /// login outcome.
        /// </summary>
        private void UserRegistered(LoginDialogResult loginDialogResult)
        {
            RaisePropertyChanged(() => JoinViewVisible);
            UpdateHighScoreItems();
        }

        public override async void Start()
        {
            base.Start();
            // Awaiting inside Start lets the view appear before the scores arrive.
            await InvokeService(async () => { await UpdateHighScoreItems(); }, false);
        }

        public async Task<bool> UpdateHighScoreItems()
        {
            // The service receives 175 and 175 as its image resize values.
            int[] imageResizeMatrix = new int[] { 175, 175 };
            var items = await InvokeService(() => highScoresService.GetHighScoreItems(imageResizeMatrix), false);

            // A null result keeps the current Items and returns false. An empty list still
            // replaces them and returns true.
            if (items != null)
            {
                Items = items;
                return true;
            }
            return false;
        }

        public ICommand SelectItem
        {
            get { return selectItem; }
        }

        private IList<HighScoreListItem> _items;

        public IList<HighScoreListItem> Items
        {
            get { return _items; }
            // The setter raises a change on every assignment, even when the same list is set
            // again.
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }
    }
}
