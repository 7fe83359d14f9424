/*
 * Records wallet movements as Add, AddReward and Pay entries per CurrencyType. Synchronize runs
 * asynchronously and yields an int, and Clear empties the history.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    using System.Threading.Tasks;

    public interface IUserWalletHistory
    {
        void Add(CurrencyType currency, int amount);

        void AddReward(CurrencyType currency, int amount);

        void Pay(CurrencyType currency, int amount);

        Task<int> Synchronize();

        void Clear();
    }
}
