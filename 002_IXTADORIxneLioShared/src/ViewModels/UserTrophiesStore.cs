/*
 * Wraps a shared trophy store so the signed-in user sees only their own trophies per level, plus
 * per-year counts of wins and draws. Both views are cached as (store version, user id, data)
 * tuples and rebuilt when either the version or the user changes. Writes clear both caches before
 * passing through. With no user, reads return empty results and writes are ignored.
 */
using IXTADOR.IxneLio.Shared.Business;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserTrophiesStore : IUserTrophiesStore
    {
        private readonly ITrophiesStore innerStore;
        private readonly IAuthenticationContext authenticationContext;

        /// <summary>
        /// Shared read-only result for the no-user case, so Get does not allocate a new dictionary
        /// each time.
        /// </summary>
        private static readonly IReadOnlyDictionary<RallaraAge, TrophyKind> empty = new Dictionary<RallaraAge, TrophyKind>();

        private Tuple<int, string, Dictionary<RallaraAge, TrophyKind>> trophies;
        private Tuple<int, string, Dictionary<int, Tuple<int, int>>> stats;

        public UserTrophiesStore(ITrophiesStore innerStore, IAuthenticationContext authenticationContext)
        {
            this.innerStore = innerStore;
            this.authenticationContext = authenticationContext;
        }

        public void AddOrUpdate(RallaraAge level, TrophyKind result)
        {
            if (authenticationContext.User == null)
                return;

            // Clears the caches before writing so the next Get and GetYearStats reread even if the
            // version is unchanged.
            trophies = null;
            stats = null;
            innerStore.AddOrUpdate(authenticationContext.User.Id, level, result);
        }

        public IReadOnlyDictionary<RallaraAge, TrophyKind> Get()
        {
            if (authenticationContext.User == null)
                return empty;

            if (trophies == null || trophies.Item1 != innerStore.Version || trophies.Item2 != authenticationContext.User.Id)
            {
                trophies = Tuple.Create(innerStore.Version, authenticationContext.User.Id,
                    innerStore
                        .GetAll()
                        .Where(e => e.UserId == authenticationContext.User.Id)
                        .ToDictionary(e => e.Level, e => e.Kind));
            }

            return trophies.Item3;
        }

        public Tuple<int, int> GetYearStats(int year)
        {
            if (authenticationContext.User == null)
                return Tuple.Create(0, 0);

            if (stats == null || stats.Item1 != innerStore.Version || stats.Item2 != authenticationContext.User.Id)
            {
                var result = new Dictionary<int, Tuple<int, int>>();
                Tuple<int, int> x;
                // Wins are counted in Item1 and draws in Item2 for each year; for example, a win
                // and a draw at Years 3 and a win at Years 5 give {3:(1,1), 5:(1,0)}. Any other
                // kind still creates a (0,0) entry for its year.
                foreach (var trophie in Get())
                {
                    if (!result.TryGetValue(trophie.Key.Years, out x))
                        x = Tuple.Create(0, 0);
                    if (trophie.Value == TrophyKind.Win)
                        x = Tuple.Create(x.Item1 + 1, x.Item2);
                    if (trophie.Value == TrophyKind.Draw)
                        x = Tuple.Create(x.Item1, x.Item2 + 1);

                    result[trophie.Key.Years] = x;
                }

                stats = Tuple.Create(this.innerStore.Version, authenticationContext.User.Id, result);
            }
            Tuple<int, int> tuple;
            if (stats.Item3.TryGetValue(year, out tuple))
                return tuple;

            // Years with no trophies, or no stats entry, report (0,0).
            return Tuple.Create(0, 0);
        }
    }
}
