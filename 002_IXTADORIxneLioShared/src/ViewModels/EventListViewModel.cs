/*
 * Builds the list of live events shown to the user and sends a tapped event to the matching
 * screen. The constructor fills the list once through UpdateEvents, then subscribes to the
 * provider's CurrentChallenge so every change rebuilds it. UpdateEvents picks a subtitle from
 * network state and registration status, puts the current live challenge first, then appends the
 * online live challenges by start time. It replaces EventItems as a whole, and the setter raises
 * the change notification. SelectItem runs HandleEventClick, which opens the join screen for one
 * item kind and the event screen for all others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Live Events")]
    public class EventListViewModel : BaseViewModel
    {
        private readonly IOnlineChallengeProvider _challengeProvider;
        private readonly IAuthenticationContext _authenticationContext;
        private readonly ILiveChallengeQualificationService _liveChallengeQualificationService;
        private readonly INetworkConnectionStatusProvider _networkConnectionStatusProvider;
        private readonly ICommand _selectItem;

        public EventListViewModel(IDialogCallbackService dialogService, IOnlineChallengeProvider challengeProvider, IAuthenticationContext authenticationContext, ILiveChallengeQualificationService liveChallengeQualificationService, INetworkConnectionStatusProvider networkConnectionStatusProvider) : base(dialogService, authenticationContext)
        {
            _challengeProvider = challengeProvider;
            _authenticationContext = authenticationContext;
            _liveChallengeQualificationService = liveChallengeQualificationService;
            _networkConnectionStatusProvider = networkConnectionStatusProvider;
            // UpdateEvents is async void, so the constructor can return before the list is
            // assigned; EventItems stays null until then.
            UpdateEvents();
            _selectItem = new Command<UserEventListItem>(HandleEventClick);
            // The weak subscription calls CurrentChallengeUpdated whenever CurrentChallenge
            // changes, without the provider holding a strong reference to this view model.
            _challengeProvider.WeakSubscribe(() => _challengeProvider.CurrentChallenge, CurrentChallengeUpdated);
        }

        private void CurrentChallengeUpdated(object sender, PropertyChangedEventArgs e)
        {
            UpdateEvents();
        }

        protected IList<UserEventListItem> eventItems;

        private async void UpdateEvents()
        {
            Literal subTitle;
            // Offline, the qualification service is not called and the first item gets an empty
            // subtitle.
            if (_networkConnectionStatusProvider.IsNetworkAvailable())
            {
                var qualify = await InvokeService(() => _liveChallengeQualificationService.GetLiveChallengeQualify());
                subTitle = qualify.HasRegistered ? new Literal("LiveEventsChallengeJoined") : new Literal("LiveEventsChallengeLogin");
            }
            else
            {
                subTitle = Literal.Empty;
            }

            // The current challenge's live challenge is always the first item, so the list is
            // never empty, and only this item carries the subtitle.
            var items = new List<UserEventListItem>(){
                                    new UserEventListItem(_challengeProvider.CurrentChallenge.LiveChallenge,                                    
                subTitle)
                                          };
            if (_challengeProvider.CurrentChallenge.OnlineLiveChallenges.Any())
                items.AddRange(_challengeProvider.CurrentChallenge.OnlineLiveChallenges.OrderBy(e=>e.Event.Start).Select(e =>
                    new UserEventListItem(e)));

            // The list is replaced rather than edited so that the setter's RaisePropertyChanged
            // tells bindings to reload.
            EventItems = items;
        }

        public IList<UserEventListItem> EventItems
        {
            get { return eventItems; }
            set
            {
                eventItems = value;
                RaisePropertyChanged(() => EventItems);
            }
        }

		public ICommand SelectItem {
			get
			{
				return _selectItem;
			}
		} 

        /// <summary>
        /// The IsZendeLinLiveChallenge item opens the join screen with no parameters; any other
        /// item passes its event Id under the key "liveEventKey".
        /// </summary>
        public void HandleEventClick(UserEventListItem item)
        {
            if (item.IsZendeLinLiveChallenge)
            {
                ShowViewModel<JoinLiveChallengeViewModel>();
                return;
            }
            ShowViewModel<KingOfChessViewModel>(new MvxBundle(new Dictionary<string, string>() { { "liveEventKey", item.Event.Id } }));
        }
    }
}
