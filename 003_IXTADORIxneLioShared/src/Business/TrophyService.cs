/*
 * Merges a caller's trophies with the ones the "usertrophies" API holds for a user, saving new
 * months and raised results, and returns the merged list or null on any failure. UpdateTrophies
 * reads the server list through GetUserTrophies, which turns exceptions into a StatusCode instead
 * of throwing. It then writes through InsertTrophy and UpdateTrophy, which log and rethrow so the
 * outer catch ends the merge with null.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
	using Microsoft.WindowsAzure.MobileServices;
	using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
	using System;
	using System.Linq;
	using System.Net.Http;
	using System.Threading.Tasks;
	using System.Collections.Generic;
	using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
	using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;

	public class TrophyService
	{
		public async Task<List<Trophy>> UpdateTrophies(string userId, List<Trophy> trophies)
		{
			if (string.IsNullOrWhiteSpace(userId) || trophies == null)
				return null;
			try
			{
				// This session's client is used only for the writes; GetUserTrophies opens its own
				// session for each read.
				using (var client = MobileServiceClientSession.Create())
				{
					// With months left at 0 no month filter is sent, so this fetches every trophy
					// of the user.
					var result = await GetUserTrophies(userId);
					if (result.StatusCode != StatusCode.Ok || result.Trophies == null)
						return null;
					var trophiesFromServer = result.Trophies;
					var allUserTrophies = new List<Trophy>();
					// Copies are built with UserId stamped, so the returned list holds new objects
					// rather than those in the server result.
					foreach (var trophy in trophiesFromServer)
					{
						allUserTrophies.Add(new Trophy
						{					
							Months = trophy.Months,
							Result = trophy.Result,
							UserId = userId,
							Id = trophy.Id
						});
					}
					foreach (var trophy in trophies)
					{
						// A zero result is never saved or merged.
						if (trophy.Result == 0)
							continue;
						// When the trophy carries a different UserId, the server is asked for the
						// user's trophy of that month only.
						if (trophy.UserId != userId)
						{
							var asyncResult = await GetUserTrophies(userId, trophy.Months);
							if (asyncResult.StatusCode != StatusCode.Ok || asyncResult.Trophies == null)
								return null;
							var localTrophy = asyncResult.Trophies.FirstOrDefault();
							if (localTrophy == null)
							{
								// The trophy is inserted with its own UserId and is not added to
								// the returned list.
								await InsertTrophy(client.MobileServiceClient, trophy);
							}
							else
							{
								// For example, a stored month-3 result of 2 and an incoming 5 make
								// the stored row 5; an incoming 1 leaves it at 2.
								if (trophy.Result > localTrophy.Result && trophy.Result != localTrophy.Result)
								{
									localTrophy.Result = trophy.Result;
									await UpdateTrophy(client.MobileServiceClient, localTrophy);
									// Keeps the returned list in step with the row just written,
									// adding it if the month was missing.
									var listedTrophy = allUserTrophies.FirstOrDefault(t => t.Months == trophy.Months);
									if (listedTrophy == null)
										allUserTrophies.Add(localTrophy);
									else
										listedTrophy.Result = localTrophy.Result;
								}
							}
						}
						else
						{
							// Months are matched against the merged list, so a second incoming
							// trophy for the same month compares with what the first one left.
							var localTrophy = allUserTrophies.FirstOrDefault(t => t.Months == trophy.Months);
							if (localTrophy == null)
							{
								allUserTrophies.Add(trophy);
								await InsertTrophy(client.MobileServiceClient, trophy);
							}
							else
							{
								if (trophy.Result > localTrophy.Result && trophy.Result != localTrophy.Result)
								{
									localTrophy.Result = trophy.Result;
									await UpdateTrophy(client.MobileServiceClient, localTrophy);
								}
							}
						}
					}
					return allUserTrophies;
				}
			}
			catch (MobileServiceInvalidOperationException moeException)
			{

				// Reached also when an insert or update rethrows, so writes made earlier in the
				// loop stay saved although null is returned.
				new LogService().Log("Could not update trophy, internal error.", moeException, LogService.LogType.Error);
				return null;
			}
			catch (Exception e)
			{
				new LogService().Log("Could not update trophy, general error.", e, LogService.LogType.Error);
				return null;
			}
		}


		/// <summary>
		/// Failures are logged and thrown again, so UpdateTrophies returns null rather than a list
		/// that holds an award that was never saved.
		/// </summary>
		private async Task InsertTrophy(IMobileServiceClient client, Trophy trophy)
		{
			try
			{
				await client.GetTable<Trophy>().InsertAsync(trophy);				
			}
			catch (MobileServiceInvalidOperationException moeException)
			{

				new LogService().Log("Could not insert a trophy, internal error.", moeException, LogService.LogType.Error);
				throw;
			}
			catch (Exception e)
			{
				new LogService().Log("Could not insert a trophy, general error.", e, LogService.LogType.Error);
				throw;
			}
		}

		/// <summary>
		/// Failures are logged and thrown again in the same way as inserts.
		/// </summary>
		private async Task UpdateTrophy(IMobileServiceClient client, Trophy trophy)
		{
			try
			{
				await client.GetTable<Trophy>().UpdateAsync(trophy);				
			} catch (MobileServiceInvalidOperationException moeException)
			{

				new LogService().Log("Could not update a trophy, internal error.", moeException, LogService.LogType.Error);
				throw;
			}
			catch (Exception e)
			{
				new LogService().Log("Could not update a trophy, general error.", e, LogService.LogType.Error);
				throw;
			}

		}
        private async Task<TrophyResult> GetUserTrophies(string userId, int months = 0)
        {
            var result = new TrophyResult();
            try
            {
                var parameters = ServiceBase.DefaultParameters();
                if (!string.IsNullOrWhiteSpace(userId)) parameters.Add("userId", userId);
                else return null;
                // Only positive months are sent; zero or negative means all months.
                if (months > 0) parameters.Add("months", months.ToString());				
                using (var session = MobileServiceClientSession.Create())
                {
                    result = await session.MobileServiceClient.InvokeApiAsync<TrophyResult>("usertrophies", HttpMethod.Get, parameters);
                    // Every returned trophy gets the requested userId.
                    if (result.Trophies.Any())
                    {
                        foreach (var trophy in result.Trophies)
                        {
                            trophy.UserId = userId;
                        }
                    }
					// Ok is set only after the call and the stamping succeed.
					result.StatusCode = StatusCode.Ok;					
				}
            }
            catch (MobileServiceInvalidOperationException moeException)
            {
                // HTTP 400 maps to ArgumentError, 401 to Unauthorized and any other status to
                // ServiceError.
                if (moeException.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    result.StatusCode = StatusCode.ArgumentError;
                    
                }
                else if (moeException.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    result.StatusCode = StatusCode.Unauthorized;
                    
                }
                else
                {
                    result.StatusCode = StatusCode.ServiceError;                   
                }
            }
            catch (Exception)
            {
                // Any other exception maps to InternalError. In that case the result is the one
                // created at the start unless the API call had already returned.
                result.StatusCode = StatusCode.InternalError;                
			}
			return result;
        }
    }
}
