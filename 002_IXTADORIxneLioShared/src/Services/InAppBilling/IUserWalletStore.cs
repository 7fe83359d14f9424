/*
 * Holds the user's wallet. Save and Get handle the whole UserWallet, while Pay, Add and
 * AddBrainPowerReward change amounts. Online currency and currency product ids are updated in,
 * offline currency is synced asynchronously, and WalletUpdated notifies subscribers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business;

    public interface IUserWalletStore
    {
        void Save(UserWallet wallet);

        UserWallet Get();

        /// <summary>
        /// Returns a bool, so callers should check it before treating the payment as done.
        /// </summary>
        bool Pay(CurrencyType type, int amount);

        bool Add(CurrencyType type, int amount);

        bool AddBrainPowerReward(int amount);

        void UpdateOnlineCurrency(IEnumerable<Currency> currencies);

        /// <summary>
        /// Accepts the same dictionary that IProductStore.GetCurrencyProductsIds returns.
        /// </summary>
        void UpdateCurrencyProductId(Dictionary<ProductTypes, string> currencies);

        Task SyncAsyncOfflineCurrency();

        void Clear();

        event EventHandler<EventArgs> WalletUpdated;
    }
}
