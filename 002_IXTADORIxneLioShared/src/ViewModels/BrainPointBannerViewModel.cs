/*
 * Shows the user's Energy currency from the wallet store on a banner and passes banner taps on
 * through the OnBannerClick interaction. The wallet's WalletUpdated event re-raises change
 * notifications for the three Energy properties, and each getter reads the store again.
 * UpdateManaBalance counts a balance down in visible steps through a callback. Dispose detaches
 * the wallet handler that the constructor attaches.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class BrainPointBannerViewModel : MvxViewModel, IDisposable
    {
        private readonly IUserWalletStore _userWalletStore;
        private IMvxCommand bannerClick;

        public bool AbbreviatedManaPoints { get; set; }

        public IMvxCommand BannerClick
        {
            get { return bannerClick; }
        }

        public IMvxInteraction OnBannerClick { get { return onBannerClick; } }

        private MvxInteraction onBannerClick = new MvxInteraction();

        /// <summary>
        /// Starts as an already completed task, so the first UpdateManaBalance call runs its
        /// countdown without waiting.
        /// </summary>
        private System.Threading.Tasks.Task UpdateManaBalanceTask = Task.FromResult<Object>(null);

        public BrainPointBannerViewModel(IUserWalletStore userWalletStore)
        {
            _userWalletStore = userWalletStore;
            _userWalletStore.WalletUpdated += UserWalletStoreOnWalletUpdated;
            // Tapping the banner does nothing here beyond raising the interaction; subscribers to
            // OnBannerClick decide what happens.
            bannerClick = new Command(() => onBannerClick.Raise());
        }

        private void UserWalletStoreOnWalletUpdated(object sender, EventArgs eventArgs)
        {
            // All three properties are read live from the store, so raising them makes bindings
            // fetch the new wallet values.
            RaisePropertyChanged(() => ManaPoints);
            RaisePropertyChanged(() => ManaPointsAmount);
            RaisePropertyChanged(() => ManaPointsAbbreviated);
        }

        public Literal Title
        {
            get { return new Literal("NotEnoughBrainPower"); }
        }

        public Literal Description
        {
            get { return new Literal("ChargeBrainPower"); }
        }

        public int ManaPointsAmount
        {
            get { return _userWalletStore.Get().Currencies[CurrencyType.Energy].Amount; }
        }

        public string ManaPoints
        {
            get { return _userWalletStore.Get().Currencies[CurrencyType.Energy].AmountText; }
        }

        public string ManaPointsAbbreviated
        {
            get { return _userWalletStore.Get().Currencies[CurrencyType.Energy].AbbreviatedAmount; }
        }

        public void Dispose()
        {
            // Without this the store's event keeps a reference to this view model and keeps
            // calling its handler.
            _userWalletStore.WalletUpdated -= UserWalletStoreOnWalletUpdated;
        }

        public async Task UpdateManaBalance(int balance, int prevBalance, Action<int> onChanged)
        {
            // Waits for UpdateManaBalanceTask to finish, then runs and awaits the countdown.
            await UpdateManaBalanceTask.ContinueWith(arg => UpdateManaBalanceQueueItem(balance, prevBalance, onChanged)).Unwrap();
        }

        private static async Task UpdateManaBalanceQueueItem(int balance, int prevBalance, Action<int> onChanged)
        {
            // Example: prevBalance 100, balance 40 gives q = 60 and inc = 2, so 30 steps report
            // 98, 96 and so on down to 40.
            var iter = 30;
            var b = balance;
            var q = prevBalance - b;
            var inc = q / iter;

            // When the drop is under 30, for example 10, inc becomes 1 and iter becomes 10, giving
            // one-point steps 99 to 90.
            if (inc < 1)
            {
                inc = 1;
                iter = q;
            }

            // If the balance did not drop (q <= 0), the loop is skipped and only the final value
            // is reported.
            if (q > 0)
            {
                await Task.Delay(500);
                var prev = prevBalance;
                for (var i = 0; i < iter; i++)
                {
                    prev -= inc;
                    await Task.Delay(33);
                    onChanged(prev);
                }
            }

            // Integer division can leave a remainder. For example, 100 to 30 steps down by 2 only
            // to 40, so this last call moves the value to the exact balance.
            onChanged(balance);
        }
    }
}
