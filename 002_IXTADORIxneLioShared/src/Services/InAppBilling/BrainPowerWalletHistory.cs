using System.Threading.Tasks;

using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    /// <summary>
    /// User wallet transaction is used to store the balance change since the
    /// last synchronization task. Whenever additions or deductions occur, the transaction
    /// values are changed. Periodically these messages will be sent to the server to make sure
    /// that both balances are in check.
    /// When items are purchased or the player is playing a game that adds or decreases experience, the
    /// transaction is updated and saved to the device to be uploaded at a later time.
    /// This class is especially useful when there isn't an internet connection, and the balance on the server
    /// cannot be updated instantly.
    /// </summary>
    public class BrainPowerWalletHistory : IUserWalletHistory
    {
        public const string StoreKey = "BrainPowerTransactionState";
        public readonly BrainPowerTransactionState TransactionState;
        readonly IDataStorage storage;
        readonly IExternalPurchasingService externalPurchasingService;
        readonly IProductStore productStore;
        readonly INetworkConnectionStatusProvider networkConnectionStatusProvider;
        readonly IAuthenticationContext authenticationContext;
        public BrainPowerWalletHistory(
            IDataStorage storage,
            IExternalPurchasingService externalPurchasingService,
            IProductStore productStore,
            INetworkConnectionStatusProvider networkConnectionStatusProvider,
            IAuthenticationContext authenticationContext
        )
        {
            this.storage = storage;
            this.externalPurchasingService = externalPurchasingService;
            this.productStore = productStore;
            this.networkConnectionStatusProvider = networkConnectionStatusProvider;
            this.authenticationContext = authenticationContext;

            // A missing stored state starts both amounts at zero, so nothing is pending until the
            // first change.
            var state = storage.GetStoredObject<BrainPowerTransactionState>(StoreKey);
            this.TransactionState = state ?? new BrainPowerTransactionState();
        }

        object locker = new object();


        /// <summary>
        /// Called when the balance adds to the balance on the server
        /// </summary>
        /// <param name="amount"></param>
        public void Add(CurrencyType currency, int amount)
        {
            lock (locker)
            {
                // Only the local balance moves, so this amount is uploaded on the next sync.
                TransactionState.CurrentAmount += amount;


                storage
                    .UpdateStoredObject(StoreKey, TransactionState);
            }
        }

        /// <summary>
        /// Called when balance has been added to the server. Eg. must not be included during sync operation
        /// </summary>
        /// <param name="amount"></param>
        public void AddReward(CurrencyType currency, int amount)
        {
            lock (locker)
            {
                // Both amounts move together, so the reward does not count as a pending change and
                // is not sent again on the next sync.
                TransactionState.CurrentAmount += amount;
                TransactionState.LastSynchronizationAmount += amount;

                storage
                    .UpdateStoredObject(StoreKey, TransactionState);
            }
        }

        public void Pay(CurrencyType currency, int amount)
        { 
            lock (locker)
            { 
                // No lower bound is enforced here, so the local balance can go below zero.
                TransactionState.CurrentAmount -= amount;

                storage
                    .UpdateStoredObject(StoreKey, TransactionState);
            } 
        }


        /// <summary>
        /// Sends the local balance change since the last synchronization to the server
        /// and adopts the server balance when the sync succeeds,
        /// keeping any changes made locally while the sync was in progress
        /// </summary>
        /// <returns></returns>
        public async Task<int> Synchronize()
        {
            if (networkConnectionStatusProvider.IsNetworkAvailable() && authenticationContext.User != null)
            {
                // Without a Token currency product there is nothing to consume against, so the
                // sync is skipped and the local balance is returned.
                if (productStore.GetCurrencyProductsIds().ContainsKey(Business.ProductTypes.Token))
                {
                    int amountToConsume;
                    int currentAmount;

                    lock (locker)
                    {
                        // The pending change is the local balance minus the last server balance;
                        // it is negative when more was spent than earned.
                        amountToConsume = TransactionState.CurrentAmount - TransactionState.LastSynchronizationAmount;
                        // The balance is captured so that changes made while the request is in
                        // flight can be told apart afterwards.
                        currentAmount = TransactionState.CurrentAmount;
                    }

                    var consumption = await externalPurchasingService.ConsumeProduct(amountToConsume, productStore.GetCurrencyProductsIds()[Business.ProductTypes.Token]);

                        lock (locker)
                        {
                            if (consumption != null && consumption.StatusCode == Business.ReturnResults.ServiceResult.OK)
                            { 
                                // Keeps local changes made during the request: with 100 captured,
                                // 120 now and a server balance of 90, the result is 110.
                                TransactionState.CurrentAmount = TransactionState.CurrentAmount - currentAmount + consumption.Balance;
                                // The server balance becomes the new baseline, so the next sync
                                // sends only changes made after this one.
                                TransactionState.LastSynchronizationAmount = consumption.Balance;

                                storage
                                    .UpdateStoredObject(StoreKey, TransactionState);
                            }
                        }
                }
            }

            // Read outside the lock, so this may already include changes made after the sync
            // finished.
            return TransactionState.CurrentAmount;
        }

        public void Clear()
        {
            lock (locker)
            {
                // Resetting both amounts leaves nothing pending for the next sync.
                TransactionState.CurrentAmount = 0;
                TransactionState.LastSynchronizationAmount = 0;

                storage
                   .UpdateStoredObject(StoreKey, TransactionState);
            }

        }

        public class BrainPowerTransactionState
        {
            /// <summary>
            /// This is the last status received from the server.
            /// It's to used to measure and calculate how much the balance has changed
            /// since the previous sync.
            /// </summary>
            public int LastSynchronizationAmount;

            /// <summary>
            /// The current local balance, including changes not yet synchronized.
            /// </summary>
            public int CurrentAmount;
        }
    }
}
