/*
 * Handles account work for the app: basic login and registration, Facebook login, reading and
 * updating the current user's profile, and password reset. Basic user-service calls go through a
 * NetworkService wrapper built in the constructor, while reset uses a plain Service wrapper. Both
 * wrappers take Literal values, passed alone or keyed by status code. A caller typically runs
 * Login first and then GetProfile(identity), which pairs the identity with the fetched profile in
 * a LoginResult. Update and the parameterless GetProfile throw unless authenticationContext.User
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Network;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class LoginAndRegistrationService : ILoginAndRegistrationService
	{
		/// <summary>
		/// Wraps the injected IUserService first in Service and then in NetworkService with the
		/// connection-status provider, so login, register, update and profile calls all pass
		/// through both layers.
		/// </summary>
		private readonly NetworkService<IUserService> userService;
		private readonly Service<IResetUserPasswordService> resetPasswordService;

		private readonly IThirdPartyLoginProviderUi thirdPartyLoginProviderUi;
		private readonly IAuthenticationContext authenticationContext;
		private readonly IConversionTrackingService conversionTrackingService;

		public LoginAndRegistrationService(IUserService userService, IThirdPartyLoginProviderUi thirdPartyLoginProviderUi, IAuthenticationContext authenticationContext, IResetUserPasswordService resetUserPasswordService, INetworkConnectionStatusProvider networkConnectionStatusProvider, IConversionTrackingService conversionTrackingService)
		{
			this.userService = new NetworkService<IUserService>(new Service<IUserService>(userService), networkConnectionStatusProvider);
			this.resetPasswordService = new Service <IResetUserPasswordService>(resetUserPasswordService);

			this.thirdPartyLoginProviderUi = thirdPartyLoginProviderUi;
			this.authenticationContext = authenticationContext;
			this.conversionTrackingService = conversionTrackingService;
		}

		#region Login
		/// <summary>
		/// The identity combines the caller's password with the id, auth id, token, username and
		/// expiry that the service returns; nothing here checks a status code.
		/// </summary>
		public async Task<IUserIdentity> Login(string userName, string password)
		{
			var userResult = await this.userService.Invoke(s => s.LoginBasicAccountAsync(userName, password), new Literal("NetForLogin"));
			var identity = new BasicUserIdentity(userResult.GameCenterUserId, userResult.AuthId, userResult.AuthToken, userResult.Username, password, userResult.TokenExpiry);

			return identity;
		}

		/// <summary>
		/// GetUserProfile makes a service call that takes no arguments, so identity only travels
		/// into the LoginResult.
		/// </summary>
		public async Task<LoginResult> GetProfile(IUserIdentity identity)
		{
			var profileResult = await this.GetUserProfile(identity.Id);

			var loginResult = new LoginResult(identity, profileResult);

			return loginResult;
		}

		/// <summary>
		/// Maps the public provider enum to AuthenticationProvider; any value other than Facebook
		/// or Google throws. Google then gets null back from the private overload.
		/// </summary>
		public async Task<ThirdPartyProviderLoginResult> Login(LoginProvider loginProvider)
		{
			switch (loginProvider)
			{
				case LoginProvider.Facebook:
					return await this.Login(AuthenticationProvider.Facebook);
				case LoginProvider.Google:
					return await this.Login(AuthenticationProvider.Google);
				default:
					throw new ArgumentOutOfRangeException("type");
			}
		}

		/// <summary>
		/// Sets only the id field that matches the provider; a provider outside these three yields
		/// null rather than throwing.
		/// </summary>
		private User CreateNewUser(AuthenticationProvider provider, string userId)
		{
			switch (provider)
			{
				case AuthenticationProvider.Facebook:
					return new User { FacebookId = userId };
				case AuthenticationProvider.Google:
					return new User { GoogleId = userId };
				case AuthenticationProvider.Twitter:
					return new User { TwitterId = userId };
				default:
					return null;
			}
		}

		/// <summary>
		/// Only Facebook does any work. It returns null when the service resolves to null, when the
		/// dialog gives a blank token, or when the server status is nonzero. Google always ends in
		/// null and any other provider throws. The Facebook call uses a new UserService, not the
		/// wrapped field.
		/// </summary>
		private async Task<ThirdPartyProviderLoginResult> Login(AuthenticationProvider loginProvider)
		{
			switch (loginProvider)
			{
				case AuthenticationProvider.Facebook:
					var facebook = Mvx.Resolve<IFacebookLoginService>();

					if (facebook != null)
					{
						var result = await facebook.ShowLoginDialog();

						if (!string.IsNullOrWhiteSpace(result))
						{
							var userService = new UserService();
							var facebookLoginResult = await userService.LoginWithFacebook(result);
							if (facebookLoginResult.StatusCode != 0)
								return null;

							// IsRegistered false marks a first-time user. The result carries no
							// profile, so the caller must fetch one.
							var isNewUser = !facebookLoginResult.IsRegistered;

							var playmanizerUserId = facebookLoginResult.User.Id;
							var facebookUserId = facebookLoginResult.User.FacebookId;
							var securityToken = facebookLoginResult.AuthenticationToken;
							var id = new ThirdPartyUserIdentity(playmanizerUserId, facebookUserId, securityToken, "LoginTypeFacebook");

							return new ThirdPartyProviderLoginResult(id, null, isNewUser);
						}

						return null;
					}

					break;
				case AuthenticationProvider.Google:
					break;
				default:
					throw new ArgumentException("loginType");
			}

			return null;
		}

		private static string GetThirdPartyProvider(AuthenticationProvider provider)
		{
			switch (provider)
			{
				case AuthenticationProvider.Facebook:
					return "LoginTypeFacebook";
				case AuthenticationProvider.Twitter:
					return "LoginTypeTwitter";
				case AuthenticationProvider.Google:
					return "LoginTypeGoogle";
				default:
					throw new ArgumentException("loginType");
			}
		}
		#endregion

		#region Registration

		/// <summary>
		/// Conversion tracking fires on status 0 even if the follow-up login failed. When
		/// IsLoggedIn is false the caller gets an empty RegistrationResult and the context is not
		/// notified.
		/// </summary>
		public async Task<RegistrationResult> Register(AccountRegistrationRequest request)
		{
			var result = await this.userService.Invoke(s => s.RegisterBasicAccountAsync(request.Username, request.Password, request.Nickname, request.CountryKey, string.Empty, request.BirthDate, false, request.Gender), new Literal("NetForRegister"));

			if (result.StatusCode == 0)
				this.conversionTrackingService.Registered();

			if (!result.LoginResult.IsLoggedIn)
				return new RegistrationResult();

			var identity = new BasicUserIdentity(result.LoginResult.GameCenterUserId, result.LoginResult.AuthId, result.LoginResult.AuthToken, result.LoginResult.Username, request.Password, result.LoginResult.TokenExpiry);
			// Built from the request, not re-fetched; request.Username fills the slot where
			// GetUserProfile passes Email, and the image URL is empty.
			var newProfile = new UserProfile(result.LoginResult.Nickname, request.Username, request.CountryKey, string.Empty, request.BirthDate, request.Gender, false);

			// Awaited before returning, so the context knows about the registration by the time
			// the caller sees the result.
			await this.authenticationContext.UserRegistered();

			return new RegistrationResult(new LoginResult(identity, newProfile));
		}

		public async Task Update(UpdateUserProfileRequest request)
		{
			var userIdentity = authenticationContext.User;

			if (userIdentity == null)
				throw new UserUnauthorizedException(new Literal("ServiceUnauthorized"));

			var emailUpdated = !string.Equals(request.OldProfile.Email, request.NewProfile.Email, StringComparison.OrdinalIgnoreCase);

			// A missing birth date is sent as DateTime.MinValue, with the HasValue flag beside it
			// to say whether to use it. An empty gender is sent as null. The basic-account flag
			// comes from the identity's runtime type.
			var result = await this.userService.Invoke(s => s.UpdateProfile(
				userIdentity.Id,
				request.NewProfile.Nickname,
				request.NewProfile.Email,
				request.NewProfile.CountryCode,
				request.NewProfile.BirthDate.GetValueOrDefault(),
				emailUpdated,
				request.OldProfile.Email,
				request.NewProfile.BirthDate.HasValue,
				userIdentity is BasicUserIdentity,
				request.NewProfile.Gender.IsNullOrEmpty() ? null : request.NewProfile.Gender,
				request.NewProfile.IsPrivate));

			if (result.StatusCode != 0)
				throw new ServiceOperationFailedException(result.GetStatusCodeMessage());
		}

		#endregion

		#region User Profile

		private async Task<UserProfile> GetUserProfile(string id)
		{
			var profileResult = await this.userService.Invoke(s => s.GetProfile());

			if (profileResult.StatusCode != 0)
				throw new ServiceOperationFailedException(new Literal("ProfileErrorGameCenter"));

			DateTime? birthDate = null;
			// A null date or one on 0001-01-01 becomes null; any later date, such as 1990-05-01,
			// is kept.
			if (profileResult.BirthDate.GetValueOrDefault().Date > DateTime.MinValue.Date)
				birthDate = profileResult.BirthDate;

			return new UserProfile(profileResult.NickName, profileResult.Email, profileResult.CountryCode, profileResult.ImageUrl, birthDate, profileResult.Gender, profileResult.Private);
		}

		public async Task<UserProfile> GetProfile()
		{
			var userIdentity = this.authenticationContext.User;

			if (userIdentity == null)
				throw new UserUnauthorizedException(new Literal("ServiceUnauthorized"));

			return await this.GetUserProfile(this.authenticationContext.User.Id);
		}

		#endregion


		public Task ResetPassword(string username)
		{
			// Status code 10 from the reset call is paired with the "EmailUnknown" literal.
			return this.resetPasswordService.Invoke(s => s.ResetPasswordAsync(username), new Dictionary<int, Literal>() { { 10, new Literal("EmailUnknown") } });
		}
	}
}
