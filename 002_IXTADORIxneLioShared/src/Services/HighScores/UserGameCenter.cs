/*
 * Queues finished games for point registration and keeps the queue in storage under dataStoreKey,
 * reloading it in the constructor. SubmitGame adds a game to the queue and, when the network is
 * up, sends it, records the send task by game id for GetPointTransactionResult, then starts
 * SyncAsync to send the rest and raises GameSubmitted. Every send goes through
 * SubmitGameOnlineExclusive, which marks the game in gamesInFlight so the same game is never sent
 * twice at once. SubmitGameOnline takes a game off the queue only after a usable result. The lock
 * on gamesPendingSubmission guards both the queue and the in-flight set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
	public class UserGameCenter : IUserGameCenter
	{
		/// <summary>
		/// Both adding and removing rewrite the whole stored list under this key.
		/// </summary>
		const string dataStoreKey = "UserGameCenter.GamesPendingSubmission";

		readonly IAuthenticationContext authenticationContext;
		readonly INetworkConnectionStatusProvider connectionStatusProvider;
		readonly IService<IPointTransactionService> pointTransactionService;
		readonly IList<GameInfo> gamesPendingSubmission;
		readonly IDataStorage dataStorage;

		public event EventHandler GameSubmitted = delegate { };

		/// <summary>
		/// Entries are never removed, so Add throws for a repeated gameId, and by then the game has
		/// already been queued.
		/// </summary>
		readonly Dictionary<string, Task<PointTransactionResult>> submitedGames = new Dictionary<string, Task<PointTransactionResult>>();

		// Games currently being sent; guarded by the gamesPendingSubmission lock.
		readonly HashSet<GameInfo> gamesInFlight = new HashSet<GameInfo>();

		public UserGameCenter(IPointTransactionService pointTransactionService, INetworkConnectionStatusProvider connectionStatusProvider, IAuthenticationContext authenticationContext, IDataStorage dataStorage)
		{
			this.pointTransactionService = new Service<IPointTransactionService>(pointTransactionService);
			this.connectionStatusProvider = connectionStatusProvider;
			this.authenticationContext = authenticationContext;
			this.dataStorage = dataStorage;

			// When the stored object is null, the queue starts as an empty list.
			this.gamesPendingSubmission = this.dataStorage.GetStoredObject<List<GameInfo>>(dataStoreKey) ?? new List<GameInfo>();
		}

		public async Task<PointTransactionResult> SubmitGame(string gameId, GameInfo gameInfo)
		{
			PointTransactionResult result = null;
			// The user id is set before queueing, so the stored entry carries it.
			gameInfo.UserId = this.authenticationContext.User.Id;

			// add the game to the pending list
			lock (this.gamesPendingSubmission)
			{
				this.gamesPendingSubmission.Add(gameInfo);

				this.dataStorage.UpdateStoredObject(dataStoreKey, this.gamesPendingSubmission);
			}

			// When offline, the result is null and the game stays queued for a later SyncAsync.
			if (!this.connectionStatusProvider.IsNetworkAvailable())
			{
				return result;
			}

			var task = SubmitGameOnlineExclusive(gameInfo);
			lock (this.submitedGames)
			{
				this.submitedGames.Add(gameId, task);
			}

			// If the send fails, this await rethrows, so SyncAsync and GameSubmitted are skipped
			// and the game stays queued.
			result = await task;
			
			// This call is not awaited, so any remaining queued games are sent in the background
			// while this method returns.
			SyncAsync();

			this.GameSubmitted(this, EventArgs.Empty);

			return result;
		}

		public async Task<PointTransactionResult> GetPointTransactionResult(string gameId)
		{
			Task<PointTransactionResult> resultTask;

			lock (this.submitedGames)
			{
				this.submitedGames.TryGetValue(gameId, out resultTask);
			}

			//Valid resultTask only for online games.
			if (resultTask == null)
			{
				return null;
			}

			try
			{
				return await resultTask;
			}
			catch
			{
				return null;
			}
		}

		public async Task SyncAsync()
		{
			Log.Info("Synchronizing Game Center...");

			GameInfo gameInfo;

			// Always retries the first queued game not already being sent, so a game that keeps
			// failing blocks those behind it until the loop stops.
			while (this.connectionStatusProvider.IsNetworkAvailable() && (gameInfo = this.PeekNextGamePendingSynchronization()) != null)
			{
				try
				{
					await this.SubmitGameOnlineExclusive(gameInfo);
				}
				catch
				{
					break; // stop synchronizing on error
				}
			}
		}

		GameInfo PeekNextGamePendingSynchronization()
		{
			lock (this.gamesPendingSubmission)
			{
				return this.gamesPendingSubmission.FirstOrDefault(g => !this.gamesInFlight.Contains(g));
			}
		}

		async Task<PointTransactionResult> SubmitGameOnlineExclusive(GameInfo gameInfo)
		{
			lock (this.gamesPendingSubmission)
			{
				// Add returns false if the game is already being sent, for example when it is
				// picked between Peek and this point. Throwing here makes SyncAsync stop.
				if (!this.gamesInFlight.Add(gameInfo))
					throw new ServiceOperationFailedException(new Literal("InternalError"));
			}

			try
			{
				return await this.SubmitGameOnline(gameInfo);
			}
			finally
			{
				// The flag is cleared on success and on failure, so a failed game can be picked
				// and retried later.
				lock (this.gamesPendingSubmission)
				{
					this.gamesInFlight.Remove(gameInfo);
				}
			}
		}

		async Task<PointTransactionResult> SubmitGameOnline(GameInfo gameInfo)
		{
			PointTransactionResult result = null;

			try
			{
				if (!gameInfo.OnlyAnEventGame)
				{
					result = await this.pointTransactionService.Invoke(s => s.RegisterPointTransactionFromFinishedGame(gameInfo));
				}
			}
			catch (ServiceOperationFailedException ex)
			{
				// PermissionDenied is swallowed, but result stays null, so a game that is not
				// event-only still hits the InternalError below and stays queued.
				if (ex.StatusCode != StatusCode.PermissionDenied)
					throw;
			}

			// Event-only games never call the service, so they skip this check and leave the
			// queue.
			if (!gameInfo.OnlyAnEventGame && (result == null || result.PointsTransactionResult == null))
			{
				throw new ServiceOperationFailedException(new Literal("InternalError"));
			}

			lock (this.gamesPendingSubmission)
			{
				// The game is removed only here, after a valid result or for event-only games.
				this.gamesPendingSubmission.Remove(gameInfo);

				this.dataStorage.UpdateStoredObject(dataStoreKey, this.gamesPendingSubmission);
			}

			return result;
		}
	}
}
