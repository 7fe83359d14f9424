/*
 * Keeps the user's currency balances in key-value storage under one key and mirrors Energy changes
 * into a separate history object. Each operation reads a fresh wallet with Get, changes it, then
 * writes the whole currency dictionary back. Pay, Add and AddBrainPowerReward also forward Energy
 * amounts to the history. SyncAsyncOfflineCurrency overwrites the Energy balance with the
 * history's Synchronize result. Save, and every method that calls it, raises WalletUpdated, as
 * does a successful Pay; Add and AddBrainPowerReward write storage directly and raise no event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Storage;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    public class UserWalletStore: IUserWalletStore
    {
        public const string CurrencyStorageKey = "UserWallet";
        /// <summary>
        /// Serializes the change-and-write steps of the mutating methods.
        /// </summary>
        readonly object locker = new object();
        /// <summary>
        /// Starts with an empty handler so raising the event needs no null check.
        /// </summary>
        public event EventHandler<EventArgs> WalletUpdated = (param, arg) => { };
        private IDataStorage dataStorage;
        private readonly IUserWalletHistory brainPowerWalletHistory;
   
        public UserWalletStore(IDataStorage dataStorage, IUserWalletHistory brainPowerWalletHistory)
        {
			this.dataStorage = dataStorage;
			this.brainPowerWalletHistory = brainPowerWalletHistory;
        }

        public void Save(UserWallet wallet)
        {
			this.dataStorage.UpdateStoredObject<ReadOnlyDictionary<CurrencyType, Currency>>(CurrencyStorageKey, wallet.Currencies);
            WalletUpdated(this, new EventArgs());
        }

        public UserWallet Get()
        {
			ReadOnlyDictionary<CurrencyType, Currency> currencies = this.dataStorage.GetStoredObject<ReadOnlyDictionary<CurrencyType, Currency>>(CurrencyStorageKey);
            UserWallet wallet = new UserWallet();
            // Nothing stored yet yields null, and the wallet comes back with the defaults
            // UserWallet creates.
            if (currencies != null)
            {
                foreach (KeyValuePair<CurrencyType, Currency> kvp in currencies)
                {
                    // Stored entries for types the new wallet lacks are dropped, and only Amount
                    // and ProductId are copied, so any other Currency fields keep UserWallet's
                    // defaults.
                    if (wallet.Currencies.ContainsKey(kvp.Key))
                    {
                        wallet.Currencies[kvp.Key].Amount = kvp.Value.Amount;
                        wallet.Currencies[kvp.Key].ProductId = kvp.Value.ProductId;
                    }
                }
            }

            return wallet;
        }

        public bool Pay(CurrencyType currencyType, int amount)
        {
			var wallet = this.Get();
            lock (locker)
            {
                // With a balance of 5, paying 7 returns false with nothing written or recorded;
                // paying 5 leaves 0.
                if (!wallet.Currencies.ContainsKey(currencyType) || wallet.Currencies[currencyType].Amount < amount)
                {
                    return false;
                }
                wallet.Currencies[currencyType].Amount -= amount;
                this.dataStorage.UpdateStoredObject<ReadOnlyDictionary<CurrencyType, Currency>>(CurrencyStorageKey, wallet.Currencies);
                // Only Energy spending is passed to the history; other currencies change in
                // storage alone.
                if (currencyType == CurrencyType.Energy)
                {
                    this.brainPowerWalletHistory.Pay(currencyType, amount);
                }
            }
            this.WalletUpdated(this, new EventArgs());
            return true;
        }

        public bool Add(CurrencyType currencyType, int amount)
        {
            var wallet = this.Get();
            lock (locker)
            {
                if (!wallet.Currencies.ContainsKey(currencyType))
                {
                    return false;
                }
                wallet.Currencies[currencyType].Amount += amount;
				this.dataStorage.UpdateStoredObject<ReadOnlyDictionary<CurrencyType, Currency>>(CurrencyStorageKey, wallet.Currencies);
                if (currencyType == CurrencyType.Energy)
                {
                    this.brainPowerWalletHistory.Add(currencyType, amount);
                }
            }
            return true;
        }
        public bool AddBrainPowerReward(int amount)
        {
            var wallet = this.Get();
            lock (locker)
            {
                // Indexes Energy without a ContainsKey check, so this relies on UserWallet always
                // holding an Energy entry.
                wallet.Currencies[CurrencyType.Energy].Amount += amount;
                this.dataStorage.UpdateStoredObject<ReadOnlyDictionary<CurrencyType, Currency>>(CurrencyStorageKey, wallet.Currencies);
                this.brainPowerWalletHistory.Add(CurrencyType.Energy, amount);
            }
            return true;
        }

        public void UpdateOnlineCurrency(IEnumerable<Currency> currencies)
        {
            var wallet = this.Get();
            lock (locker)
            {
                foreach (Currency currency in currencies)
                {
                    // Only Crown entries from the incoming list are applied; an Energy entry, for
                    // example, leaves the local Energy balance untouched.
                    if (wallet.Currencies.ContainsKey(currency.Type) && currency.Type == CurrencyType.Crown)
                    {
                        wallet.Currencies[currency.Type].Amount = currency.Amount;
                        wallet.Currencies[currency.Type].ProductId = currency.ProductId;
                    }
                }
                // Save writes and raises WalletUpdated even when no entry matched, and its
                // handlers run while the lock is held.
                Save(wallet);
            }
        }

        public void UpdateCurrencyProductId(Dictionary<ProductTypes, string> currencies)
        {
            var wallet = this.Get();
            lock (locker)
            {
                foreach (KeyValuePair<ProductTypes, string> KeyCurrenceis in currencies)
                {
                    // ProductTypes keys are mapped to CurrencyType by hand; keys other than Energy
                    // and Crown are ignored.
                    if (KeyCurrenceis.Key == ProductTypes.Energy)
                    {
                        wallet.Currencies[CurrencyType.Energy].ProductId = KeyCurrenceis.Value;
                    }
                    else if (KeyCurrenceis.Key == ProductTypes.Crown)
                    {
                        wallet.Currencies[CurrencyType.Crown].ProductId = KeyCurrenceis.Value;
                    }
                }
                Save(wallet);
            }
        }

        public async Task SyncAsyncOfflineCurrency()
        {
            // The count returned by Synchronize replaces the local Energy balance rather than
            // being added to it, and this method takes no lock.
            int energy = await this.brainPowerWalletHistory.Synchronize();

            var wallet = Get();
            wallet.Currencies[CurrencyType.Energy].Amount = energy;
            this.Save(wallet);
        }

        public void Clear()
        {
            var wallet = Get();
            lock (locker)
            {
                foreach (KeyValuePair<CurrencyType, Currency> currency in wallet.Currencies)
                {
                    // Only amounts are zeroed; ProductIds stay, and the history is cleared after
                    // the zeroed wallet is saved.
                    currency.Value.Amount = 0;
                }
                Save(wallet);
                this.brainPowerWalletHistory.Clear();
            }
        }
    }
}
