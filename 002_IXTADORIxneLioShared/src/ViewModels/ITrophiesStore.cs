/*
 * Stores trophy entries by user id, RallaraAge level and TrophyKind, and exposes an int Version.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;

    public interface ITrophiesStore
    {
        int Version { get; }

        IEnumerable<TrophiesStoreEntry> GetAll();

        void AddOrUpdate(string userId, RallaraAge level, TrophyKind kind);
    }
}
