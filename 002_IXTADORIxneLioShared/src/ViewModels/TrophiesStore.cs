/*
 * Keeps a local list of trophies, one per user and level in months, loaded from and saved to
 * storage under the "Trophies" key. The list is merged with a remote synchronization service.
 * AddOrUpdate records a local change, persists it, bumps the version and starts a sync. A sync
 * sends a snapshot and merges back the trophies the service returns. One lock guards the list for
 * updates and snapshots, but the network call runs outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class TrophiesStore : ITrophiesStore
	{
		/// <summary>
		/// These are the result codes the synchronization service uses. Draws are skipped on merge,
		/// and local entries go out only as a win or a loss.
		/// </summary>
		private const int ResultDraw = 0;
		private const int ResultLoss = 2;
		private const int ResultWin = 3;

		/// <summary>
		/// Only AddOrUpdate increments the version, so trophies merged in by a sync do not change
		/// it.
		/// </summary>
		private int version;
		private readonly object syncRoot = new object();

		private readonly IDataStorage storage;
		private readonly ITrophiesSynchronizationService trophiesSynchronizationService;
		private readonly INetworkConnectionStatusProvider connectionStatusProvider;
		private readonly List<SerializableEntry> trophies;

		public int Version { get { return version; } }
		public TrophiesStore(IDataStorage storage, ITrophiesSynchronizationService trophiesSynchronizationService, INetworkConnectionStatusProvider connectionStatusProvider)
		{
			this.storage = storage;
			this.trophiesSynchronizationService = trophiesSynchronizationService;
			this.connectionStatusProvider = connectionStatusProvider;

			// When nothing is stored, the store starts from an empty list.
			trophies = storage.GetStoredObject<List<SerializableEntry>>("Trophies") 
				?? new List<SerializableEntry>();
		}

		public IEnumerable<TrophiesStoreEntry> GetAll()
		{
			// The projection is lazy and unlocked, so it reads the list as it is when enumerated.
			return trophies.Select(p => new TrophiesStoreEntry(p.UserId, new RallaraAge(p.LevelInMonths), p.Kind));
		}

		public void AddOrUpdate(string userId, RallaraAge level, TrophyKind kind)
		{
			lock(syncRoot)
			{
				AddOrUpdateInternal(null, userId, level, kind);
				Persist();
				++version;
			}

			// The sync task is not awaited, so AddOrUpdate returns before the network round trip
			// ends.
			SyncAsync();
		}

		public async Task SyncAsync()
		{
			// Without a network nothing is sent, and the change already persisted waits for a
			// later sync.
			if (connectionStatusProvider.IsNetworkAvailable())
			{
				Log.Info("Synchronizing trophies...");
				var snapshot = GetCurrentSnapshot();
				var updatedTrophies = await trophiesSynchronizationService.SynchronizeTrophiesAsync(snapshot);
				Sync(updatedTrophies);
			}
		}

		private void Sync(IEnumerable<Trophy> updatedTrophies)
		{
			lock (syncRoot)
			{
				// A null answer leaves both the list and storage untouched.
				if (updatedTrophies != null)
				{
					// Draws are dropped; result 3 becomes Victory and every other remaining code
					// becomes Defeat.
					foreach (var trophy in updatedTrophies.Where(t => t.Result != ResultDraw))
					{
						AddOrUpdateInternal(trophy.Id, trophy.UserId, new RallaraAge(trophy.Months),
							trophy.Result == ResultWin ? TrophyKind.Victory : TrophyKind.Defeat);
					}
					Persist();
				}
			}
		}

		private void Persist()
		{
			storage.UpdateStoredObject("Trophies", trophies);
		}

		private List<Trophy> GetCurrentSnapshot()
		{
			List<Trophy> snapshot;
			lock (syncRoot)
			{
				// A local entry of kind Draw is sent as a loss, because every kind other than
				// Victory maps to ResultLoss.
				snapshot = trophies.Select(t => new Trophy
				{
					Id = t.Id,
					Months = t.LevelInMonths,
					Result = t.Kind == TrophyKind.Victory ? ResultWin : ResultLoss,
					UserId = t.UserId,
				}).ToList();
			}
			return snapshot;
		}

		private void AddOrUpdateInternal(string id, string userId, RallaraAge level, TrophyKind kind)
		{
			// Entries are matched by user and total months. SingleOrDefault throws if two entries
			// match, so the list must hold at most one entry per pair.
			var existing = trophies.SingleOrDefault(e => e.UserId == userId && e.LevelInMonths == level.TotalMonths);
			if (existing != null)
			{
				// A local entry without an id adopts the server id. A different non-null id raises
				// an exception.
				if (existing.Id == null)
					existing.Id = id;

				if (id != null && existing.Id != id)
					throw new InvalidOperationException("Id of a trophy changed!!! :S");

				// Only a Draw is overwritten. An existing Victory stays Victory even when the
				// server reports a loss.
				if (existing.Kind == TrophyKind.Draw)
					existing.Kind = kind;
			}
			else
			{
				trophies.Add(new SerializableEntry
				{
					Id = id,
					UserId = userId,
					LevelInMonths = level.TotalMonths,
					Kind = kind
				});
			}
		}

		/// <summary>
		/// Stored shape of a trophy. Local additions leave Id null until a sync supplies one.
		/// </summary>
		private class SerializableEntry
		{
			public string Id { get; set; }
			public string UserId { get; set; }
			public int LevelInMonths { get; set; }
			public TrophyKind Kind { get; set; }
		}
	}
}
