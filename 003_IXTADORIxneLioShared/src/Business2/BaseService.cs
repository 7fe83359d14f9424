/*
 * Shared HTTP plumbing for every service here: builds request URIs from the configured base
 * address and sends JSON through the one HttpClient held by the ConnectionManager singleton. Get
 * and Post pass each response to CreateResult, which deserializes successful bodies through
 * DeserializeContent. For ServiceResult types, StatusCode carries the outcome: 0 for a parsed
 * body, 20 for an unreadable one, 5 when sending or reading throws, and fixed codes chosen from
 * the HTTP status and the error text in the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class BaseService
	{
		protected readonly IApplicationInformation AppInfo;

		private readonly ConnectionManager cm;

		public HttpClient client;

		public BaseService()
		{
			this.cm = ConnectionManager.GetInstance();
			this.client = this.cm.client;
		}

		/// <summary>
		/// No separator is added between the base address and the endpoint, so the base must end in
		/// '/'; this variant leaves out the 'api/' segment.
		/// </summary>
		public Uri CreateFullUrl(string endpoint, Dictionary<string, object> urlParams = null)
		{
			return this.MakeUrl(String.Format("{0}{1}", this.cm.uri, endpoint), urlParams);
		}

		/// <summary>
		/// With base 'B/', CreateUrl("allevents") yields 'B/api/allevents'.
		/// </summary>
		public Uri CreateUrl(string endpoint, Dictionary<string, object> urlParams = null)
		{
			return this.MakeUrl(String.Format("{0}api/{1}", this.cm.uri, endpoint), urlParams);
		}

		private Uri MakeUrl(string uriString, Dictionary<string, object> urlParams = null)
		{
			// Any non-null dictionary, even an empty one, appends '?'. Pairs are joined as
			// key=value.ToString() with '&' in enumeration order, so level 3 and skip 0 give
			// '?level=3&skip=0'.
			if (urlParams != null)
			{
				uriString += "?";
				uriString += string.Join("&", urlParams.Select(x => x.Key + "=" + x.Value.ToString()));
			}

			return new Uri(uriString);
		}

		private async Task<T> DeserializeContent<T>(HttpResponseMessage response) where T: new()
		{
			var result = default(T);

			try
			{
				// An empty body deserializes to null; it counts as unparsable.
				result = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync()) ?? throw new JsonSerializationException("Empty body");
				this.UpdateServiceResult(ref result, 0);
			}
			catch (Exception ex)
			{
				// Any parse failure yields a fresh T with status 20 instead of an exception.
				result = new T();
				this.UpdateServiceResult(ref result, 20);
			}

			return result;
		}

		/// <summary>
		/// Does nothing unless T is a ServiceResult; the cast goes through object because T is
		/// unconstrained.
		/// </summary>
		private void UpdateServiceResult<T>(ref T result, int statusCode)
		{
			if (result is ServiceResult)
			{
				((ServiceResult)(object)result).StatusCode = statusCode;
			}
		}

		public async Task<T> CreateResult<T>(HttpResponseMessage response) where T : new()
		{
			// If T is not a ServiceResult, the response is never read and this empty instance is
			// returned.
			var result = new T();

			// Content is returned from server
			if (result is ServiceResult)
			{
				var sr = (ServiceResult)(object)result;

				if (response.IsSuccessStatusCode)
				{
					sr.StatusCode = 0;

					return await this.DeserializeContent<T>(response);
				}
				else
				{
					// The body is compared with enum member names exactly and case-sensitively, so
					// a JSON-quoted body such as '"EmailExists"' matches nothing and falls to the
					// default branch.
					var customMessage = await response.Content.ReadAsStringAsync();

					// 498 maps to 21 before the switch, whatever the body says.
					if ((int)response.StatusCode == StatusCode.InvalidToken) {
						sr.StatusCode = 21;
						return result;
					}

					// Otherwise filter known errors
					switch (response.StatusCode)
					{
						case HttpStatusCode.Forbidden: // 403
							if (this.IsEqual(customMessage, HttpStatusErrorMessage.UserUowId))
							{
								sr.StatusCode = 16;
							} else {
								sr.StatusCode = 13;
							}
							break;
						
						case HttpStatusCode.InternalServerError: // 500
							
							if (this.IsEqual(customMessage, HttpStatusErrorMessage.PurchaseAlreadySold))
							{
								sr.StatusCode = 7;
							} else {
								sr.StatusCode = 6;
							}
							break;
						
						// Example: a 400 with body 'NicknameExists' gives 11, and any unrecognised
						// body gives 12; EmailExists and UsernameExists both give 4.
						case HttpStatusCode.BadRequest: // 400

							if (this.IsEqual(customMessage, HttpStatusErrorMessage.InvalidPassword))
							{
								sr.StatusCode = 3;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.NoNickname))
							{
								sr.StatusCode = 14;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.NicknameLengthTooShort))
							{
								sr.StatusCode = 15;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.EmailExists))
							{
								sr.StatusCode = 4;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.UsernameExists))
							{
								sr.StatusCode = 4;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.NicknameExists))
							{
								sr.StatusCode = 11;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.InvalidPassword))
							{
								sr.StatusCode = 3;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.EmailDoesNotExist))
							{
								sr.StatusCode = 10;
							}
							else
							{
								sr.StatusCode = 12;
							}
							break;

						case HttpStatusCode.Unauthorized: // 401

							if (this.IsEqual(customMessage, HttpStatusErrorMessage.IncorrectPassword))
							{
								sr.StatusCode = 2;
							}
							else if (this.IsEqual(customMessage, HttpStatusErrorMessage.EmailDoesNotExist))
							{
								sr.StatusCode = 10;
							}
							else
							{
								sr.StatusCode = 13;
							}
							break;

						// 402 and any status not listed give -1.
						case HttpStatusCode.PaymentRequired:
							sr.StatusCode = -1;
							break;
						default:
							sr.StatusCode = -1;
							break;
					}
				}
			}

			return result;
		}

		private bool IsEqual(string customMessage, HttpStatusErrorMessage errorMessage)
		{
			return customMessage == errorMessage.ToString();
		}

		public HttpContent PrepareContent<T>(T obj)
		{
			return new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
		}

		public async Task<T> Post<T>(Uri uri, HttpContent content) where T: new()
		{
			try
			{
				var result = await this.client.PostAsync(uri, content);

				return await this.CreateResult<T>(result);
			}
			catch (Exception ex)
			{
				// Exceptions from sending or from CreateResult become a fresh T with status 5, so
				// awaiting Post does not throw for them.
				var result = new T();
				this.UpdateServiceResult(ref result, 5);
				return result;
			}
		}

		public async Task<T> Get<T>(Uri uri) where T: new()
		{
			try
			{
				var result = await this.client.GetAsync(uri);

				return await this.CreateResult<T>(result);
			}
			catch (Exception ex)
			{
				var result = new T();
				this.UpdateServiceResult(ref result, 5);
				return result;
			}
		}

		/// <summary>
		/// Checked ahead of the standard HTTP codes in CreateResult.
		/// </summary>
		private static class StatusCode
		{
			public static int InvalidToken = 498;
		}

		/// <summary>
		/// Member names are the exact error texts matched against response bodies, so renaming a
		/// member changes what matches.
		/// </summary>
		private enum HttpStatusErrorMessage
		{
			LevelNotValid,
			UserIdNotValidm,
			TransactionTypeNotValid,
			ErrorCreatingTransactionResult,
			InternalError,
			UserUowId,
			InvalidPassword,
			NoNickname,
			NicknameLengthTooShort,
			FacebookSignUp,
			UsernameExists,
			EmailExists,
			NicknameExists,
			IncorrectPassword,
			PurchaseAlreadySold,
			EmailDoesNotExist
		}
	}
}
