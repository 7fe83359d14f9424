/*
 * Owns the one HttpClient that all services share, created lazily through GetInstance. The
 * constructor loads the embedded configuration for the base address and app key, adds fixed
 * version, platform and client headers, sets Basic authorization and asks for JSON.
 * SetAuthenticationHeader later switches the default headers between Basic authorization and a
 * raw-token X-ZUMO header, and SetAppHeaders adds app version headers. Both change every request
 * made afterwards.
 */
using System;
using IXTADOR.IxneLio.Shared.Business;
using System.Net.Http;
using System.Net.Http.Headers;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class ConnectionManager
	{
		private static ConnectionManager instance;

		private readonly BusinessConfiguration config;

		private const string versionName = "version";

		private const string versionBuild = "buildnumber";

		private const string authorizationKey = "Authorization";

		private const string apiVersionKey = "apiVersion";

		private const string liveEventVersionKey = "liveEventVersion";

		private const string xZumoAuth = "X-ZUMO-AUTH";

		private const string xZumoMaster = "X-ZUMO-MASTER";

		private const string platformKey = "platformid";

		private const string clientAppKey = "clientapp";

		public readonly string uri;

		public readonly string basicToken;

		public readonly HttpClient client;

		/// <summary>
		/// Name of the X-ZUMO header currently set, or null; the next auth change uses it to remove
		/// that header.
		/// </summary>
		private string xZumoKey;

		public AuthAccessLevel CurrentAccessLeveL { get; private set; }

		/// <summary>
		/// Creates the instance on the first call and returns the same one afterwards; the public
		/// constructor can still build separate instances, each with its own client.
		/// </summary>
		public static ConnectionManager GetInstance()
		{
			if (instance == null)
			{
				instance = new ConnectionManager();
			}

			return instance;
		}

		public ConnectionManager()
		{
			this.config = BusinessConfiguration.FromSharedEmbeddedResource();
			this.client = new HttpClient();
			this.uri = this.config.AppUri;
			this.basicToken = this.config.AppKey;
			this.SetDefaultHeaders();
			this.SetAuthenticationHeader(AuthAccessLevel.Basic, this.basicToken);
			this.client.DefaultRequestHeaders.Accept.Add(
				new MediaTypeWithQualityHeaderValue("application/json"));
		}

		private string GetAuthValue(AuthAccessLevel authAccessLevel, string token)
		{
			return String.Format("{0} {1}", authAccessLevel.ToString(), token);
		}

		public void SetAuthenticationHeader(AuthAccessLevel authAccessLevel, string token)
		{
			CurrentAccessLeveL = authAccessLevel;

			// Any earlier X-ZUMO header is dropped first, so moving from User to Master never
			// sends both.
			if (!string.IsNullOrWhiteSpace(this.xZumoKey))
			{
				this.client.DefaultRequestHeaders.Remove(this.xZumoKey);
				this.xZumoKey = null;
			}

			switch (authAccessLevel)
			{
				// Basic replaces the Authorization header with 'Basic <token>'. User and Master
				// leave any existing Authorization header in place and add their token unprefixed.
				case AuthAccessLevel.Basic:
					if (this.client.DefaultRequestHeaders.Contains(ConnectionManager.authorizationKey))
					{
						this.client.DefaultRequestHeaders.Remove(ConnectionManager.authorizationKey);
					}
					if (authAccessLevel == AuthAccessLevel.Basic)
					{
						this.client.DefaultRequestHeaders.Add(ConnectionManager.authorizationKey, this.GetAuthValue(authAccessLevel, token));
					}
					break;
				case AuthAccessLevel.User:
					this.xZumoKey = ConnectionManager.xZumoAuth;
					this.client.DefaultRequestHeaders.Add(this.xZumoKey, token);
					break;
				// Master level likewise sends the raw token in its own header.
				case AuthAccessLevel.Master:
					this.xZumoKey = ConnectionManager.xZumoMaster;
					this.client.DefaultRequestHeaders.Add(this.xZumoKey, token);
					break;
			}
		}

		public void SetAppHeaders(IApplicationInformation information)
		{
			// DefaultRequestHeaders.Add appends, so a second call adds more values under the same
			// names.
			this.client.DefaultRequestHeaders.Add(ConnectionManager.versionName, information.VersionName);
			this.client.DefaultRequestHeaders.Add(ConnectionManager.versionBuild, information.Version);
		}

		private void SetDefaultHeaders()
		{
			this.client.DefaultRequestHeaders.Add(ConnectionManager.apiVersionKey, "1.5.0");
			this.client.DefaultRequestHeaders.Add(ConnectionManager.liveEventVersionKey, "1.0.0");
			this.client.DefaultRequestHeaders.Add(ConnectionManager.platformKey, ((int)PMGlobals.instance.platform).ToString());
			this.client.DefaultRequestHeaders.Add(ConnectionManager.clientAppKey, "zendelin");
		}
	}
}
