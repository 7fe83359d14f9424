/*
 * Resets user passwords through the mobile service backend in two ways: inserting a record that
 * holds an email into the ResetUserPassword table, or POSTing an id and new password to the
 * "resetpassword" custom API. Each call opens its own MobileServiceClientSession, and the using
 * block disposes it when the call ends. Failures are caught and turned into false or a status code
 * instead of being thrown to the caller.
 */
using System;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Microsoft.WindowsAzure.MobileServices;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using System.Net.Http;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
	public class ResetUserPasswordService : IResetUserPasswordService
	{
		/// <summary>
		/// Returns the server's boolean reply as is; any exception, including a service error,
		/// yields false without being logged.
		/// </summary>
		public async Task<bool> ResetPasswordByIdAsync(string id, string password)
		{
			try
			{
				var resetUserPassword = new CustomApi.ResetUserPassword
				                        {
					                        Id = id,
					                        Password = password
				                        };
				// The session lives only for this one request, so nothing is shared between calls.
				using ( var session = MobileServiceClientSession.Create() )
				{
					return await session.MobileServiceClient
					                    .InvokeApiAsync<CustomApi.ResetUserPassword , bool>(
						                    "resetpassword" , resetUserPassword , HttpMethod.Post , null );

				}
			}
			catch ( MobileServiceInvalidOperationException mse )
			{
				return false;

			}
			catch ( Exception e )
			{
				return false;
			}
		}

		/// <summary>
		/// Reports the outcome as a ResetUserPasswordResult instead of a bool, so callers can tell
		/// success apart from unauthorized, server-side and other failures.
		/// </summary>
		public async Task<ResetUserPasswordResult> ResetPasswordAsync(string email)
		{
			var resetUserPasswordResult = new ResetUserPasswordResult();
			try
			{
				var resetUserPassword = new GameCenter.Model.ResetUserPassword { Email = email };
				using ( var session = MobileServiceClientSession.Create() )
				{
					var resetUserPasswordTable = session.MobileServiceClient.GetTable<GameCenter.Model.ResetUserPassword>();
					await resetUserPasswordTable.InsertAsync( resetUserPassword );

					// Success is set only once the insert has completed without throwing.
					resetUserPasswordResult.StatusCode = StatusCode.Success;
					resetUserPasswordResult.ResetUserPasswordCompleted = true;
					return resetUserPasswordResult;
				}
			}
			catch ( MobileServiceInvalidOperationException mse )
			{
				// The HTTP status of the failed response picks the code: 401 maps to UnAuthorized
				// and is not logged, while any other status, such as 404 or 500, maps to
				// InternalServerError and is logged.
				if ( (Int32)mse.Response.StatusCode == 401 )
				{
					resetUserPasswordResult.StatusCode = StatusCode.UnAuthorized;
				}
				else
				{
					resetUserPasswordResult.StatusCode = StatusCode.InternalServerError;
					new LogService().Log( "Could not get purchases. internal error" , mse );
				}
				resetUserPasswordResult.ResetUserPasswordCompleted = false;
				return resetUserPasswordResult;
			}
			catch ( Exception e )
			{
				new LogService().Log( "Insert to ResetUserPassword failed." , e );
				// Any exception that is not a service error maps to UnknownError.
				resetUserPasswordResult.StatusCode = StatusCode.UnknownError;
				resetUserPasswordResult.ResetUserPasswordCompleted = false;
				return resetUserPasswordResult;
			}
		}

		/// <summary>
		/// Sends the same endpoint and request body as ResetPasswordByIdAsync, with Guid used as
		/// the Id, but logs each failure before returning false.
		/// </summary>
		public async Task<bool> ResetPasswordAfterReceivingEmail(PasswordReset passwordReset)
		{
			try
			{
				var resetUserPassword = new CustomApi.ResetUserPassword
				                        {
					                        Id = passwordReset.Guid,
					                        Password = passwordReset.Password
				                        };
				using ( var session = MobileServiceClientSession.Create() )
				{
					return await session.MobileServiceClient
					                    .InvokeApiAsync<CustomApi.ResetUserPassword , bool>(
						                    "resetpassword" , resetUserPassword , HttpMethod.Post , null );

				}
			}
			catch ( MobileServiceInvalidOperationException mse )
			{
				new LogService().Log("Could not reset password. internal error", mse);
				return false;

			}
			catch ( Exception e )
			{
				new LogService().Log("Could not reset password.", e);
				return false;
			}
		}

		/// <summary>
		/// Input for ResetPasswordAfterReceivingEmail, where Guid becomes the request Id.
		/// </summary>
		public class PasswordReset
		{
			public string Guid { get; set; }
			public string Password { get; set; }
		}

	}
}
