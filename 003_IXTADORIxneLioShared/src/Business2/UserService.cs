/*
 * Wraps the user account endpoints of the backend in async methods, each building a request body
 * or query, sending it through the Get and Post helpers of BaseService and returning a typed
 * result. Methods that inspect StatusCode treat 0 as success. Registration depends on login: after
 * a successful register call the service logs in at once with the same email and password. A
 * successful basic login sets the user token as the authentication header on the shared
 * ConnectionManager instance.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;
using User = IXTADOR.IxneLio.Shared.Business.GameCenter.Model.User;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public class UserService : BaseService, IUserService
    {
        /// <summary>
        /// Email serves as both Username and Email, and nickname goes to Name; optional arguments
        /// left null are passed on as null.
        /// </summary>
        public async Task<RegistrationResult> RegisterBasicAccountAsync(string email, string password, string nickname, string country = null, string imageUrl = null, DateTime? birthDate = null, bool validMonth = false, string gender = null, List<UserSettingsResult> settingsResult = null)
        {
            // Creating User object to be serialized
            var user = new User
            {
                Username = email,
                Email = email,
                Password = password,
                Name = nickname,
                CountryCode = country,
                ImageUrl = imageUrl,
                Gender = gender,
                SettingsList = settingsResult
            };

            // BirthDate and ValidMonth are copied only when a birth date is given; without one,
            // validMonth is ignored even if true.
            if (birthDate != null)
            {
                user.BirthDate = ((DateTime)birthDate);
                user.ValidMonth = validMonth;
            }

            var createResult = await Post<ServiceResult>(CreateFullUrl("register/basic"), PrepareContent(user));

            LoginResult loginResult = null;
            // Login is attempted only when registration returns status 0; on any other code
            // LoginResult stays null, and the caller sees only the registration status.
            if (createResult.StatusCode == 0)
                loginResult = await LoginBasicAccountAsync(email, password);

            var registrationResult = new RegistrationResult()
            {
                StatusCode = createResult.StatusCode,
                LoginResult = loginResult
            };

            return registrationResult;
        }

        public async Task<FacebookLoginResult> LoginWithFacebook(string token)
        {
            // Sends the Facebook access token with a fixed app identifier; unlike basic login, no
            // authentication header is set here, and the result is returned as received.
            var loginData = new { app = "zendelin", access_token = token };
            return await Post<FacebookLoginResult>(CreateFullUrl("login/facebook"), PrepareContent(loginData));
        }

        public async Task<LoginResult> LoginBasicAccountAsync(string username, string password)
        {
            bool isLoggedIn = false;

            var userLogin = new UserLogin { Username = username, Password = password };
            var userResult = await Post<UserLoginReturn>(CreateFullUrl("login/basic"), PrepareContent(userLogin));

            // All three conditions are required: status 0 alone does not log in if AuthId or
            // AuthToken is null or empty. Only then is the token installed as the user-level
            // header.
            if ((userResult.StatusCode == 0) && (!string.IsNullOrEmpty(userResult.AuthId)) && (!string.IsNullOrEmpty(userResult.AuthToken)))
            {
                isLoggedIn = true;
                ConnectionManager.GetInstance().SetAuthenticationHeader(AuthAccessLevel.User, userResult.AuthToken);
            }

            // The result is built whether or not login succeeded, so its fields copy whatever the
            // server returned; IsLoggedIn, not StatusCode alone, tells whether the header was set.
            var result = new LoginResult()
            {
                IsLoggedIn = isLoggedIn,
                StatusCode = userResult.StatusCode,
                Username = userResult.Username,
                Nickname = userResult.Name,
                AuthId = userResult.AuthId,
                AuthToken = userResult.AuthToken,
                TokenExpiry = userResult.AuthTokenExpiry,
                GameCenterUserId = userResult.GameCenterUserId,
                ImageUrl = userResult.ImageUrl,
                SettingsList = userResult.SettingsList
            };

            return result;
        }

        public async Task<UploadImageResult> UploadProfileImage(System.IO.Stream stream)
        {
            // The whole stream is buffered in memory from its current position, then sent as one
            // multipart part named imgFile with the fixed file name profileImage.jpg, whatever the
            // actual format.
            var ms = new System.IO.MemoryStream();
            stream.CopyTo(ms);

            var content = new ByteArrayContent(ms.ToArray());
            content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
            {
                Name = "imgFile",
                FileName = "profileImage.jpg"
            };

            var uploadResult = new UploadImageResult();

            var formData = new MultipartFormDataContent {{ content }};

            // Status codes set here: 0, with the response body as Url, on a success status; 6 on a
            // non-success HTTP status; 5 when the request throws, with the exception discarded.
            try
            {
                var response = await client.PostAsync(CreateUrl("imageupload"), formData);
                if (response.IsSuccessStatusCode)
                {
                    uploadResult.Url = await response.Content.ReadAsStringAsync();
                    uploadResult.StatusCode = 0;
                }
                else
                {
                    uploadResult.StatusCode = 6;
                }
            }
            catch (Exception)
            {
                uploadResult.StatusCode = 5;
            }

            return uploadResult;
        }

        public async Task<ServiceResult> UpdateProfile(string userId, string nickName, string email, string countryCode, DateTime? birthDate, bool emailUpdated, string oldEmail, bool validMonth, bool loginTypeBasic, string gender = null, bool privacyPrivate = false)
        {
            // Every argument is copied onto the UpdateUser object, so omitted optionals are set to
            // null for Gender and false for Private rather than left unset.
            UpdateUser user = new UpdateUser();

            user.Id = userId;
            user.Email = email;
            user.CountryCode = countryCode;
            user.Name = nickName;
            user.BirthDate = birthDate;
            user.EmailUpdated = emailUpdated;
            user.OldEmail = oldEmail;
            user.ValidMonth = validMonth;
            user.LoginTypeBasic = loginTypeBasic;
            user.Gender = gender;
            user.Private = privacyPrivate;

            return await Post<ServiceResult>(CreateUrl("updateuser"), PrepareContent(user));
        }

        public async Task<ProfileResult> GetProfile()
        {
            // The check below uses DateTime.Now, the local clock, so near the turn of the year the
            // cut-off follows the device's time zone.
            ProfileResult profile = await Get<ProfileResult>(CreateFullUrl("table/user"));

            //In case birthday is set to the current year, return null to indicate 'N/A'
            if ((profile.BirthDate is DateTime) && (((DateTime)profile.BirthDate).Year == DateTime.Now.Year))
                profile.BirthDate = null;

            return profile;
        }

        public async Task<ValidateUser> ValidateEmail(string email)
        {
            // The email goes into a parameter dictionary for CreateUrl rather than into a body;
            // ValidateName below does the same with the key name.
            Dictionary<string, object> parameters = new Dictionary<string, object>{{ "email", email }};
            return await Get<ValidateUser>(CreateUrl("checkemail", parameters));
        }

        public async Task<ValidateUser> ValidateName(string name)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>{{ "name", name }};
            return await Get<ValidateUser>(CreateUrl("checkname", parameters));
        }

        public async Task<HashEmail> HashEmail()
        {
            return await Get<HashEmail>(CreateUrl("hashemail"));
        }

        public async Task<ServiceResult> RemoveProfileImage()
        {
            // Posts an empty JSON object; the request carries no data of its own.
            return await Post<ServiceResult>(CreateUrl("removeprofileimage"), PrepareContent(new { }));
        }

        public async Task<ServiceResult> CheckService()
        {
            return await Get<ServiceResult>(CreateFullUrl("checkservice"));
        }

        public async Task<MessageResult> PostUserSettings(IEnumerable<object> settings)
        {
            return await Post<MessageResult>(CreateUrl("usersettings"), PrepareContent(new { settings = settings }));
        }

        /// <summary>
        /// Returns the Get task directly without async/await, so the caller awaits that same task
        /// and any exception surfaces there.
        /// </summary>
        public Task<GDPRResult> GetUserSettings()
        {
            return Get<GDPRResult>(CreateUrl("getusersettings"));
        }
    }
}
