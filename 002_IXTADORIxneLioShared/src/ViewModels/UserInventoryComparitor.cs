/*
 * Treats two inventory entries as equal when their ProductId values match, and as a side effect
 * marks both as synced if either already was. Hashing uses ProductId alone, consistent with that
 * equality.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserInventoryComparitor : IEqualityComparer<Inventory>
    {
        public bool Equals(Inventory i, Inventory j)
        {
            if (ReferenceEquals(i, j))
                return true;

            bool res = i != null && j != null && i.ProductId.Equals(j.ProductId);
            if (res)
                i.Synced = j.Synced = i.Synced || j.Synced;

            return res;
        }

        public int GetHashCode(Inventory obj)
        {
            return obj.ProductId.GetHashCode();
        }
    }
}
