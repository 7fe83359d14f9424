/*
 * Maps each RallaraAge level to a TrophyKind for the current user. GetYearStats returns a pair of
 * ints for a given year.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;
    using System.Collections.Generic;

    public interface IUserTrophiesStore
    {
        void AddOrUpdate(RallaraAge level, TrophyKind kind);

        IReadOnlyDictionary<RallaraAge, TrophyKind> Get();

        Tuple<int, int> GetYearStats(int year);
    }
}
