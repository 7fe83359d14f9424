/*
 * Base dialog view model for a friends-style list. It holds the services, the profile owner's
 * UserId, a bindable list of row view models, and a command that opens the chosen player's
 * statistics page. RefreshSource only awaits StartAsync, which does nothing here; a derived list
 * loads its rows there by overriding it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Literal = IXTADOR.IxneLio.Shared.Literal;
using IXTADOR.IxneLio.Shared.Services.Localization;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base {
	public class FriendsListViewModelBase : BaseDialogViewModel<bool>, IFriendsListViewModel {
		#region Privates Variables

		protected ICommand selectItemCommand;

		protected readonly ISocialsService socialsService;
		protected readonly ICountryHandler countryHandler;
		protected readonly IFriendsViewModelHost viewModelHost;

		#endregion

		public FriendsListViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Literal title,
			ISocialsService socialsService, ICountryHandler countryHandler, IFriendsViewModelHost viewModelHost, string userId)
			: base(dialogService, authenticationContext) {
			Title = title;
			this.socialsService = socialsService;
			this.countryHandler = countryHandler;
			this.viewModelHost = viewModelHost;
			UserId = userId;
			// An empty collection is in place from the start, so derived code can call Count,
			// Insert or Remove before the first load has replaced it.
			ItemsSource = new System.Collections.ObjectModel.ObservableCollection<IFriendsListItemViewModel>();
			// A player's row opens that player's profile; header rows have no player.
			selectItemCommand = new Command<IFriendsListItemViewModel>(item => {
				// A null argument or a header row does nothing; the row's Subtitle is passed as
				// the country value next to the connection id.
				if (item != null && item.UserConnection != null)
					ShowViewModel<UserStatisticsViewModel>(new { userId = item.UserConnection.Id, country = item.Subtitle });
			});
		}

		public string UserId { get; protected set; }

		public int LastScrolledPosition;

		private IList<IFriendsListItemViewModel> itemsSource;

		public IList<IFriendsListItemViewModel> ItemsSource {
			get { return itemsSource; }
			// Only replacing the whole list raises this notification; adding or removing rows
			// relies on the collection's own change events.
			set {
				itemsSource = value;
				RaisePropertyChanged(() => ItemsSource);
			}
		}

		public ICommand SelectItemCommand {
			get { return selectItemCommand; }
		}

		public void UpdateStatus(int userId, UserConnectionStatus status, UserConnectionStatus reciprocatedSatus) {

		}

		/// <summary>
		/// Empty in the base class, so RefreshSource has no effect unless a subclass overrides
		/// this.
		/// </summary>
		public virtual async Task StartAsync() {
		}

		public async Task RefreshSource() {
			await StartAsync();
		}
	}
}
