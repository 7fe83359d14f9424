/*
 * Posts the captured game image with a user-written message to Facebook or Twitter through
 * Xamarin.Social. Both services are built once in the static constructor and shared by all
 * instances. OnCreateView picks one by ServiceType, and SetupView builds the share item and State,
 * loads stored accounts and wires the send and account-picker taps. Account changes and sending
 * all work on the same State, whose IsSending flag blocks a second send or an account change while
 * a post is in flight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using IXTADOR.IxneLio.Android.Services;
using IXTADOR.IxneLio.Android.Services.Share;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xamarin.Auth;
using Xamarin.Social;
using Service = Xamarin.Social.Service;
using OAuth2Service = Xamarin.Social.OAuth2Service;


#region

using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class ShareView:FragmentBase {
		private ShareViewModel _shareViewModel;
		private EditText _composer;
		private static readonly FacebookShareService Facebook;
		private static readonly TwitterShareService Twitter;

		protected IShareSocialService ShareSocialService;


		#region State
		/// <summary>
		/// Per-screen share session: the chosen service, the item being posted, the known accounts,
		/// the posting account, and the in-flight flag with its cancellation source.
		/// </summary>
		internal class State:Java.Lang.Object  {
			public Xamarin.Social.Service Service;
			public Item Item;
			public Action<ShareResult> CompletionHandler;
			public List<Account> Accounts;
			public Account ActiveAccount;
			public bool IsSending;
			public CancellationTokenSource CancelSource;
		}

		internal static readonly ActivityStateRepository<State> StateRepo = new ActivityStateRepository<State>();
		private State _state;
		#endregion

		/// <summary>
		/// Runs once before first use, reading the shared embedded configuration for the Facebook
		/// client id and the Twitter consumer credentials and callback URL.
		/// </summary>
		static ShareView()
		{
			Facebook = new FacebookShareService {ClientId = BusinessConfiguration.FromSharedEmbeddedResource().FacebookClientId};
			Twitter = new Services.Share.TwitterShareService {
				ConsumerKey = BusinessConfiguration.FromSharedEmbeddedResource().TwitterConsumerKey,
				ConsumerSecret = BusinessConfiguration.FromSharedEmbeddedResource().TwitterConsumerSecret,
				CallbackUrl = new Uri(BusinessConfiguration.FromSharedEmbeddedResource().TwitterCallbackUrl)
			};
		}



		public override void OnLowMemory()
		{
			base.OnLowMemory();
		}

		public override void OnDestroy()
		{
			// Detaches the handler that SetupView or SendPost_Clicked may have attached; the null
			// check covers a fragment destroyed before OnCreateView ran.
			if (this._shareViewModel != null)
				this._shareViewModel.AddAccountEvent -= AddAccountEvent;
			base.OnDestroy();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.share_view, null);

			this._shareViewModel = this.ViewModel as ShareViewModel;
			this._composer = view.FindViewById<EditText>(Resource.Id.txtMessage);


			if (this._shareViewModel != null) {
				switch (this._shareViewModel.ServiceType) {
					case ShareViewModel.ShareServiceType.Facebook: ShareSocialService = Facebook; break;
					case ShareViewModel.ShareServiceType.Twitter: ShareSocialService = Twitter; break;
					default: ShareSocialService = Facebook; break;
				}
			}


			this.SetupView(view);


			return view;
		}

		/// <summary>
		/// Called as async void from OnCreateView, so it returns to the caller at the first await.
		/// The click handlers at the end are attached only after the account lookup finishes, and
		/// taps before then do nothing.
		/// </summary>
		protected async void SetupView(View view)
		{
			var imgFacebookGame = view.FindViewById<ImageView>(Resource.Id.imgGame);
			// CapturedImage holds the Base64 PNG that ShareGameView stored; it is decoded back
			// into a bitmap for the preview and the post.
			byte[] data = Convert.FromBase64String(this._shareViewModel.CapturedImage);
			Bitmap bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);
			imgFacebookGame.SetImageBitmap(bitmap);

			// We only handle one image
			var images = new List<ImageData> { new ImageData(bitmap) };

			Item shareItem = new Item {
				Text = "",
				Images = images
			};

			if (this._shareViewModel.ServiceType == ShareViewModel.ShareServiceType.Twitter)
				shareItem.Links = new List<Uri> { new Uri(this._shareViewModel.SharingUrl) };

			this._state = new State {
				Service = ShareSocialService as Service,
				Item = shareItem
			};

			

			var accounts = await _state.Service.GetAccountsAsync(this.Activity);
			var accountList = accounts as Account[] ?? accounts.ToArray();
			// When accounts exist, the first one returned becomes active and its username is
			// shown; Accounts stays null when none are found.
			if (accountList.Any()) {
				this._state.Accounts = accountList.ToList();
				var activeAccount = this._state.Accounts.FirstOrDefault();
				if (activeAccount != null) {
					this._shareViewModel.AccountName = activeAccount.Username;
					this._state.ActiveAccount = activeAccount;
				}

			}



			// With no stored accounts the user is prompted, and the view model's AddAccountEvent
			// then starts the add-account flow.
			if (this._state.Accounts == null) {
				// The handler is detached before it is attached, so repeated prompts keep a
				// single subscription.
				this._shareViewModel.AddAccountEvent -= AddAccountEvent;
				this._shareViewModel.AddAccountEvent += AddAccountEvent;
				this._shareViewModel.ShowAccountMessage(this._shareViewModel.AddAccountMessage);
			}

			var txtPosting = view.FindViewById<TextView>(Resource.Id.txtPosting);
			txtPosting.Click += SendPost_Clicked;

			var txtChooseEmail = view.FindViewById<TextView>(Resource.Id.txtChooseEmail);
			txtChooseEmail.Click += PickAccount_Clicked;

		}

		private void AddAccountEvent(object sender, EventArgs eventArgs)
		{
			this.AddAccount();
		}



		#region Get accounts
		protected void PickAccount_Clicked(object sender, EventArgs e)
		{
			// Ignored while a post is sending or before any account list has been loaded.
			if (this._state.IsSending || this._state.Accounts == null)
				return;

			if (this._state.Accounts.Count == 0) {
				this.AddAccount();
				return;
			}

			var title = this._shareViewModel.AddAccountTitle;
			// Usernames are sorted alphabetically and the add-account title is appended last. For
			// example, accounts bob and alice give [alice, bob, title], and tapping index 2 starts
			// AddAccount.
			string[] items = _state.Accounts.Select(x => x.Username).OrderBy(x => x).Concat(new[] { title })
				.ToArray();

			var tapped = new EventHandler<DialogClickEventArgs>((ds, de) => {
				string item = items[de.Which];


				if (item == title) {
					this.AddAccount();
					return;
				}

				// When several accounts share a username, the first one in the list is chosen.
				_state.ActiveAccount = _state.Accounts.FirstOrDefault(x => x.Username == item);
				// The selection is saved through the service this screen is using.
				_state.Service.SaveAccount(Activity, _state.ActiveAccount);

				this.UpdateAccountUI();
			});


			var builder = new AlertDialog.Builder(this.Activity);
			builder.SetTitle("Pick an account");
			builder.SetItems(items, tapped);

			builder.Create().Show();
		}

		protected void AddAccount()
		{
			// The authentication UI reports back through this callback; only a non-null account
			// triggers a reload of the account list.
			var intent = _state.Service.GetAuthenticateUI(this.Activity, account => {
				if (account != null)
					this.BeginGetAccounts();
			});
			base.StartActivity(intent);
		}

		protected void BeginGetAccounts()
		{
			// The continuation runs on the synchronization context current at the call. A failed
			// fetch shows a network alert and leaves the accounts unchanged. Otherwise the list is
			// replaced and an existing active account is kept.
			_state.Service
				.GetAccountsAsync(this.Activity)
				.ContinueWith(t => {
					if (t.IsFaulted) {
						this._shareViewModel.ShowAlert(new Literal("NetworkError"));
					} else {
						this._state.Accounts = t.Result.ToList();
						if (this._state.ActiveAccount == null)
							this._state.ActiveAccount = this._state.Accounts.FirstOrDefault();
						this.UpdateAccountUI();
					}
				}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		protected void UpdateAccountUI()
		{
			// Falls back to the add-account title when no account is active, for example after a
			// reload returned an empty list.
			string text = _state.ActiveAccount != null ? _state.ActiveAccount.Username : this._shareViewModel.AddAccountTitle;
			this._shareViewModel.AccountName = text;
		}


		#endregion

		private void SendPost_Clicked(object sender, EventArgs eventArgs)
		{
			if (this._state.IsSending)
				return;

			// Without an active account the user gets the same add-account prompt as in SetupView,
			// and nothing is sent.
			if (_state.ActiveAccount == null) {
				this._shareViewModel.AddAccountEvent -= AddAccountEvent;
				this._shareViewModel.AddAccountEvent += AddAccountEvent;
				this._shareViewModel.ShowAccountMessage(this._shareViewModel.AddAccountMessage);
				return;
			}

			this._state.IsSending = true;
			var progress = this._shareViewModel.Progress.Begin();
			this._shareViewModel.CanEdit = false;

			_state.Item.Text = this._composer.Text;

			try {
				this._state.CancelSource = new CancellationTokenSource();
				_state.Service.ShareItemAsync(_state.Item, _state.ActiveAccount, _state.CancelSource.Token)
					.ContinueWith(task => {
						// Progress and the sending flag are cleared first in both outcomes, so the
						// user can edit and retry after a failure.
						progress.Dispose();
						this.StopSending();

						if (task.IsFaulted) {
							this._shareViewModel.ShowAlert(new Literal("NetworkError"));
						} else {
							if (this._state.CompletionHandler != null)
								this._state.CompletionHandler(ShareResult.Done);
							this._shareViewModel.GoBack.Execute(null);
						}
					}, TaskScheduler.FromCurrentSynchronizationContext());
			} catch(System.Exception) {
				// Reached when starting the share throws before a task exists; it runs the same
				// cleanup and alert as a faulted task.
				progress.Dispose();
				this.StopSending();
				this._shareViewModel.ShowAlert(new Literal("NetworkError"));
			}
		}

		/// <summary>
		/// Undoes the sending state set in SendPost_Clicked; each path that ends a send calls it.
		/// </summary>
		private void StopSending()
		{
			this._state.CancelSource = null;
			this._shareViewModel.CanEdit = true;
			this._state.IsSending = false;
		}
	}


}
