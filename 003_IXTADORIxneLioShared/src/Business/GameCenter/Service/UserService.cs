/*
 * Wraps the game center's user operations over an Azure Mobile Services client: registration,
 * login, profile reads and updates, name and email checks, and profile image upload or removal.
 * Most methods open a short-lived session from MobileServiceClientSession.Create, make one table
 * or custom API call, and dispose the session before returning; UpdateAsync instead uses a
 * connection the caller supplies. Exceptions are not passed on to callers: each method catches
 * them, most log through LogService, and each maps them to an integer StatusCode or a false
 * result. Registration chains into login, and a successful login hands the new auth id and token
 * to SetUserTokenHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

using IXTADOR.IxneLio.Shared.Business.CustomApi;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    /// <summary>
    /// Holds no state besides the token callback, and each call builds its own session or uses the
    /// connection it is given.
    /// </summary>
    public class UserService : IUserService
    {
        /// <summary>
        /// Signature the login path uses to hand over the auth id and auth token received from the
        /// login API.
        /// </summary>
        public delegate void SetUserTokenDelegate(string userId, string token);
        /// <summary>
        /// Must be assigned for the token to reach anyone; LoginBasicAccountAsync calls it only
        /// after a successful login, and any exception it throws, including from an unassigned
        /// handler, is swallowed.
        /// </summary>
        public SetUserTokenDelegate SetUserTokenHandler;

        /// <summary>
        /// Inserts a new user row and, only when the insert succeeds, logs in with the same
        /// credentials so the result carries a ready LoginResult. The username is also stored as
        /// Email. On any failure the result has a non-zero StatusCode and no LoginResult.
        /// </summary>
        public async Task<RegistrationResult> RegisterBasicAccountAsync(string username, string password, string nickname, string country = null, 
                                                                        string imageUrl = null, DateTime? birthDate = null, bool validMonth = false, string gender = null)
        {
            // Stays 0 when the insert succeeds; every catch branch overwrites it.
            int statusCode = 0;
            var user = new Model.User()
            {
                Username = username,
                Email = username,
                Password = password,
                Name = nickname,
                CountryCode = country,
                ImageUrl = imageUrl,
                Gender = gender
            };

            // BirthDate and ValidMonth are set only together; without a birth date validMonth is
            // ignored and the model keeps its defaults.
            if (birthDate != null)
            {
                user.BirthDate = birthDate.Value;
                user.ValidMonth = validMonth;
            }

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;
                    var userTable = mc.GetTable<Model.User>();

                    // The server reports validation failures as a 400 response whose exception
                    // message is a fixed keyword, and the catch below maps those keywords.
                    await userTable.InsertAsync(
                    user);
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // Each branch needs both a 400 status and an exact, case-sensitive message match;
                // e.g. a 400 with message "EmailExists" yields EmailExist, while a 400 with any
                // unlisted message, or any other status, falls through to the literal 6.
                if ((int) ex.Response.StatusCode == (int) HttpStatusCode.BadRequest && ex.Message == "InvalidPassword") 
                { statusCode = (int)RegistratinResultEnum.InvalidPassword; }
                else if ((int)ex.Response.StatusCode == (int)HttpStatusCode.BadRequest && ex.Message == "NoNickname")
                { statusCode = (int)RegistratinResultEnum.NoNicknameExist; }
                else if ((int)ex.Response.StatusCode == (int)HttpStatusCode.BadRequest && ex.Message == "NicknameLengthTooShort")
                { statusCode = (int)RegistratinResultEnum.NicknameLengthTooShort; }
                else if ((int)ex.Response.StatusCode == (int)HttpStatusCode.BadRequest && ex.Message == "EmailExists")
                { statusCode = (int)RegistratinResultEnum.EmailExist; }
                else if ((int)ex.Response.StatusCode == (int)HttpStatusCode.BadRequest && ex.Message == "UsernameExists")
                { statusCode = (int)RegistratinResultEnum.UsernameExist; }
                else if ((int)ex.Response.StatusCode == (int)HttpStatusCode.BadRequest && ex.Message == "NicknameExists")
                { statusCode = (int)RegistratinResultEnum.NicknameExist; }
                else
                { statusCode = 6; }

                // Handled service responses are logged at Info level, unlike unexpected exceptions
                // below, which are logged as Error.
                new LogService().Log("Info: registering user", ex, LogService.LogType.Info);

                return new RegistrationResult
                {
                    StatusCode = statusCode
                };
            }
            catch (Exception ex)
            {
                // Any non-service exception, such as a failure while creating the session, ends
                // registration with GeneralError and skips the login attempt.
                statusCode = (int) RegistratinResultEnum.GeneralError;

                new LogService().Log("Error registering user", ex, LogService.LogType.Error);

                return new RegistrationResult
                {
                    StatusCode = statusCode
                };
            }

            // Reached only after a successful insert; a failed login here still returns StatusCode
            // 0 for registration, with the login failure reported inside LoginResult.
            var loginResult = await LoginBasicAccountAsync(
                username: username,
                password: password );

            return new RegistrationResult
            {
                StatusCode = statusCode,
                LoginResult = loginResult
            };
        }

        /// <summary>
        /// Posts the credentials to the custom "login" API and builds a LoginResult whatever
        /// happens, so callers read IsLoggedIn and StatusCode instead of catching exceptions.
        /// </summary>
        public async Task<LoginResult> LoginBasicAccountAsync(string username, string password)
        {
            int statusCode=0;
            bool isAuthorized = false;

            // Declared outside the try so the mapping at the end can read whatever the API
            // returned, even if a later step failed.
            CustomApi.UserLoginReturn loginResult = null;
            var loginModel = new CustomApi.UserLogin()
            {
                Username = username,
                Password = password
            };

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;
                    loginResult = await mc.InvokeApiAsync<CustomApi.UserLogin, CustomApi.UserLoginReturn>(
                        "login",
                        loginModel,
                        HttpMethod.Post,
                        null);

                    // Set token
                    if (loginResult != null
                        && !string.IsNullOrEmpty(loginResult.AuthId)
                        && !string.IsNullOrEmpty(loginResult.AuthToken))
                    {
                        // Success requires both AuthId and AuthToken to be non-empty; a null reply
                        // or a missing id or token goes to the else branch.
                        statusCode = (int) LoginResultEnum.LoginSuccessful;
                        isAuthorized = true;

                        // An exception from the handler does not undo the login: the status stays
                        // LoginSuccessful and IsLoggedIn stays true.
                        try
                        {
                            SetUserTokenHandler(loginResult.AuthId, loginResult.AuthToken);
                        }
                        catch (Exception exp)
                        {
                        }
                    }
                    else
                    {
                        // This throw is caught by the general catch below, giving GeneralError;
                        // loginResult is still set at that point, so its fields are copied into
                        // the returned LoginResult even though IsLoggedIn is false.
                        throw new ArgumentNullException("loginResult", "Login result was not retrived because of an internal error in the app.");
                    }
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // If the response carries a success status, statusCode stays 0 while isAuthorized
                // is false.
                if (!ex.Response.IsSuccessStatusCode)
                {
                    // A 401 maps to Unauthorized; any other error status maps to the literal 6.
                    if ((int) ex.Response.StatusCode == (int) HttpStatusCode.Unauthorized) // 401
                    { statusCode = (int)LoginResultEnum.Unauthorized; }
                    else
                    { statusCode = 6; }
                }

                isAuthorized = false;
                new LogService().Log("Info: logging in user", ex, LogService.LogType.Info);
            }
            catch (Exception ex)
            {
                statusCode = (int)LoginResultEnum.GeneralError;
                isAuthorized = false;
                new LogService().Log("Error logging in user", ex, LogService.LogType.Error);
            }

            // Each field falls back to null, or to DateTime.MinValue for TokenExpiry, when the API
            // returned nothing, e.g. after a 401.
            var loginReturnResult = new LoginResult
            {
                IsLoggedIn = isAuthorized,
                StatusCode = statusCode,
                Username = loginResult != null ?
                    loginResult.Username : null,
                Nickname = loginResult != null ?
                    loginResult.Name : null,
                AuthId = loginResult != null ?
                    loginResult.AuthId : null,
                AuthToken = loginResult != null ?
                    loginResult.AuthToken : null,
                TokenExpiry = loginResult != null ?
                    loginResult.AuthTokenExpiry : DateTime.MinValue,
                GameCenterUserId = loginResult != null ?
                    loginResult.GameCenterUserId : null,
                ImageUrl = loginResult != null ?
                    loginResult.ImageUrl : null,
            };
            return loginReturnResult;
        }

        /// <summary>
        /// Calls the "competitionrules" custom API with a JSON body holding the user id, and wraps
        /// the reply with a status code drawn from LoginResultEnum.
        /// </summary>
        public async Task<PlayLiveQualifyInfoResult> GetPlayLiveQualifyInfoAsync(
            string userId)
        {
            int statusCode = 0;

            // Starts as an empty instance so that a failed call still returns a non-null
            // PlayLiveQualifyInfo with default values.
            CustomApi.PlayLiveQualifyInfo playLiveQualifyInfo = new CustomApi.PlayLiveQualifyInfo();

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;
                    // The body is built by concatenation; e.g. userId abc becomes { "userId" :
                    // "abc" }.
                    playLiveQualifyInfo = await mc.InvokeApiAsync<string, CustomApi.PlayLiveQualifyInfo>(
                        "competitionrules",
                        "{ \"userId\" : \"" + userId + "\" }");
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // A 401 maps to Unauthorized and any other service error to the literal 6; unlike
                // registration, these are logged as Error.
                if ((int) ex.Response.StatusCode == (int) HttpStatusCode.Unauthorized) // 401
                { statusCode = (int)LoginResultEnum.Unauthorized; }
                else
                { statusCode = 6; }

                new LogService().Log("Error: get qualify info", ex, LogService.LogType.Error);
            }
            catch (Exception ex)
            {
                statusCode = (int)LoginResultEnum.GeneralError;
                new LogService().Log("Error: get qualify info", ex, LogService.LogType.Error);
            }

            return new PlayLiveQualifyInfoResult {
                StatusCode = statusCode,
                PlayLiveQualifyInfo = playLiveQualifyInfo
            };
        }

        /// <summary>
        /// Posts the image as multipart form data directly to the configured upload service through
        /// an HttpClient instead of the mobile client, and returns the URL the service sends back
        /// as its response body.
        /// </summary>
        public async Task<UploadImageResult> UploadProfileImage(Stream stream, string gameCenterUserId)
        {
            var httpClient = new HttpClient();
            UploadImageResult returnResult = new UploadImageResult();

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    // The session only supplies the current user's token and id for these headers;
                    // without a logged-in CurrentUser, reading its members throws and the outer
                    // catch returns GeneralError.
                    httpClient.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION",
                        session.MobileServiceClient.CurrentUser.MobileServiceAuthenticationToken);
                    httpClient.DefaultRequestHeaders.Add("X-ZUMO-USERID",
                        session.MobileServiceClient.CurrentUser.UserId);
                    // The game center user id travels as a custom "userId" header, separate from
                    // the mobile service user id above.
                    httpClient.DefaultRequestHeaders.Add("userId",
                        gameCenterUserId);

                    // Copies the input stream from its current position into memory so the bytes
                    // can be sent as one ByteArrayContent part.
                    var memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);

                    byte [] imageBytes = memoryStream.ToArray();
                    var content = new MultipartFormDataContent();
                    var imageContent = new ByteArrayContent(imageBytes);
                    // The part is always labelled image/jpeg with the file name profileImage.jpg,
                    // whatever the stream holds.
                    imageContent.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
                    imageContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
                    {
                        FileName = "profileImage.jpg",
                        Name = "ProfileImage"
                    };
                    // Added without a separate name argument, so the part's form name comes from
                    // the ContentDisposition set above.
                    content.Add(imageContent);

                    try
                    {
                        string uploadServiceUrl = BusinessConfiguration.FromSharedEmbeddedResource().ImageUploadService;
                        var response = await httpClient.PostAsync(uploadServiceUrl, content);
                        // A non-success HTTP status throws here, so Url is set only for 2xx
                        // responses, and then the raw response text is taken as the URL.
                        response.EnsureSuccessStatusCode();
                        returnResult.Url = await response.Content.ReadAsStringAsync();
                    }
                    catch (Exception ex)
                    {
                        // Upload failures return GeneralError and leave Url unset.
                        returnResult.StatusCode = (int)UploadImageResponseCodeEnum.GeneralError;
                        new LogService().Log("Error on imageupload", ex, LogService.LogType.Error, gameCenterUserId);
                        return returnResult;
                    }
                    // Reached only when both the post and the body read succeeded.
                    returnResult.StatusCode = (int)UploadImageResponseCodeEnum.Success;
                    return returnResult;
                }
            }
            catch (Exception ex)
            {
                // Catches failures that happen before the post, such as header setup or the stream
                // copy.
                new LogService().Log("Error logging in user", ex, LogService.LogType.Error, gameCenterUserId);
                returnResult.StatusCode = (int)UploadImageResponseCodeEnum.GeneralError;
                return returnResult;
            }
        }

        /// <summary>
        /// Sends the edited profile to the "updateuserprofile" custom API; the boolean the API
        /// returns is discarded, so success depends only on the call not throwing.
        /// </summary>
        public async Task<UpdateProfileResult> UpdateProfile(
                string userId, string nickName, string email,
                 string countryCode, 
                DateTime birthDate, bool emailUpdated, 
                string oldEmail, 
                bool validMonth, bool loginTypeBasic, string gender = null, bool privacyPrivate = false)
        {
            var updateProfileResult = new UpdateProfileResult();

            try
            {
                // gender defaults to null and privacyPrivate to false when the caller omits them,
                // and both are sent as they are.
                var updateUser = new CustomApi.UpdateUser
                {
                    Id = userId,
                    Email = email,
                    CountryCode = countryCode,
                    Name = nickName,
                    BirthDate = birthDate,
                    EmailUpdated = emailUpdated,
                    OldEmail = oldEmail,
                    ValidMonth = validMonth,
                    LoginTypeBasic = loginTypeBasic,
                    Gender = gender,
                    Private = privacyPrivate
                };

                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;
                    await mc.InvokeApiAsync<Model.User, bool>(
                        "updateuserprofile",
                        updateUser,
                        HttpMethod.Post,
                        null);
                }

                updateProfileResult.StatusCode = (int)UpdateProfileResultCode.Success;
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // The status code alone decides the result: 400 and 403 both map to EmailExist,
                // 404 maps to NicknameExist, and any other service status, e.g. 500, becomes
                // ValidationError.
                if ((int) ex.Response.StatusCode == (int) HttpStatusCode.BadRequest) // 400
                { updateProfileResult.StatusCode = (int)UpdateProfileResultCode.EmailExist; }
                else if ((int) ex.Response.StatusCode == (int) HttpStatusCode.NotFound) // 404
                { updateProfileResult.StatusCode = (int)UpdateProfileResultCode.NicknameExist; }
                else if ((int)ex.Response.StatusCode == (int)HttpStatusCode.Forbidden) // 403
                { updateProfileResult.StatusCode = (int)UpdateProfileResultCode.EmailExist; }
                else
                { updateProfileResult.StatusCode = (int)UpdateProfileResultCode.ValidationError; }

                new LogService().Log("Info: handled update profile error", ex, LogService.LogType.Info, userId);
            }
            catch (Exception ex)
            {
                new LogService().Log("Error update profile error", ex, LogService.LogType.Error, userId);
                updateProfileResult.StatusCode = (int)UpdateProfileResultCode.GeneralError;
            }

            return updateProfileResult;
        }

        /// <summary>
        /// Reads one user row by id and copies its profile fields into a ProfileResult.
        /// </summary>
        public async Task<ProfileResult> GetProfile(
            string userId)
        {
            var profileResult = new ProfileResult();

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;
                    var userTable = mc.GetTable<Model.User>();

                    // The filter runs on the service, the list is materialised, and FirstOrDefault
                    // takes the first match; with no match user is null, the next line throws, and
                    // the general catch returns GeneralError.
                    var user = (await userTable
                        .Where(u => u.Id == userId) // userId
                        .ToListAsync())
                        .FirstOrDefault();

                    profileResult.BirthDate = user.BirthDate;
                    profileResult.CountryCode = user.CountryCode;
                    profileResult.Email = user.Email;
                    profileResult.NickName = user.Name;
                    profileResult.ImageUrl = user.ImageUrl;
                    profileResult.ValidMonth = user.ValidMonth;
                    profileResult.Gender = user.Gender;
                    profileResult.Private = user.Private;

                    profileResult.StatusCode = (int)ProfileResultCode.Success;
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                new LogService().Log("Error, get profile. Mobile services error.", ex, LogService.LogType.Error, userId);
                // Service errors set the literal 6 here, not a ProfileResultCode member.
                profileResult.StatusCode = 6;
            }
            catch (Exception ex)
            {
                new LogService().Log("Error, get profile. General error", ex, LogService.LogType.Error, userId);
                profileResult.StatusCode = (int)ProfileResultCode.GeneralError;
            }

            return profileResult;
        }


        /// <summary>
        /// Asks the "validateEmail" API whether the email is acceptable for this user; isValid
        /// carries the answer, and StatusCode reports only whether the call worked.
        /// </summary>
        public async Task<ValidateUser> ValidateEmail(string userId, string email)
        {
            var model = new ValidateUser();

            try
            {
                var validateUser = new UserValidation();
                validateUser.Id = userId;
                validateUser.Email = email;

                var validateDict = new Dictionary<string, string>();

                // A null userId or email makes ToString throw here, before any request, which ends
                // in GeneralError with isValid left at its default.
                validateDict.Add("id", validateUser.Id.ToString());
                validateDict.Add("email", validateUser.Email.ToString());

                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;

                    // The dictionary entries are sent as query string parameters of the GET
                    // request.
                    var result = await mc.InvokeApiAsync<bool>("validateEmail",
                        HttpMethod.Get,
                        validateDict);

                    var isValid = result;
                    if (isValid)
                    {
                        model.isValid = true;
                    }
                    else
                    {
                        model.isValid = false;
                    }
                    model.StatusCode = (int)ValidationCode.Success;
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                new LogService().Log("Validate email error", ex, LogService.LogType.Error, userId);
                // Service errors give the literal 6 and other exceptions give GeneralError; in
                // both cases isValid keeps its default.
                model.StatusCode = 6;
            }
            catch (Exception ex)
            {
                new LogService().Log("Validate email error", ex, LogService.LogType.Error, userId);
                model.StatusCode = (int)ValidationCode.GeneralError;
            }

            return model;
        }

        /// <summary>
        /// Follows the same flow as ValidateEmail but sends the name to "validateName".
        /// </summary>
        public async Task<ValidateUser> ValidateName(string userId, string name)
        {
            var model = new ValidateUser();

            try
            {
                var validateUser = new UserValidation();
                validateUser.Id = userId;
                validateUser.Name = name;

                var validateDict = new Dictionary<string, string>();

                validateDict.Add("id", validateUser.Id.ToString());
                // As in ValidateEmail, a null id or name throws before the request and yields
                // GeneralError.
                validateDict.Add("name", validateUser.Name.ToString());

                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;

                    var result = await mc.InvokeApiAsync<bool>("validateName",
                        HttpMethod.Get,
                        validateDict);

                    var isValid = result;
                    if (isValid)
                    {
                        model.isValid = true;
                    }
                    else
                    {
                        model.isValid = false;
                    }
                    model.StatusCode = (int)ValidationCode.Success;
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                new LogService().Log("Validate name error", ex, LogService.LogType.Error, userId);
                model.StatusCode = 6;
            }
            catch (Exception ex)
            {
                new LogService().Log("Validate name error", ex, LogService.LogType.Error, userId);
                model.StatusCode = (int)ValidationCode.GeneralError;
            }

            return model;
        }

        /// <summary>
        /// Clears both image fields on the user row and writes the whole row back; unlike the other
        /// methods, this one logs none of its failures.
        /// </summary>
        public async Task<UpdateProfileResult> RemoveProfileImage(string userId)
        {
            var updateProfileResult = new UpdateProfileResult();

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    var mc = session.MobileServiceClient;
                    var userTable = mc.GetTable<Model.User>();

                    // A missing user makes the assignment below throw, which ends as GeneralError,
                    // not a not-found code.
                    var user = (await userTable
                        .Where(u => u.Id == userId) // userId
                        .ToListAsync())
                        .FirstOrDefault();

                    user.ImageUrl = null;
                    user.ImageId = null;

                    await userTable.UpdateAsync(user);

                    updateProfileResult.StatusCode = (int)UpdateProfileResultCode.Success;
                }
            }
            catch (MobileServiceInvalidOperationException)
            {
                // Service rejections of the query or the update map to ValidationError.
                updateProfileResult.StatusCode = (int)UpdateProfileResultCode.ValidationError;
            }
            catch (Exception)
            {
                updateProfileResult.StatusCode = (int)UpdateProfileResultCode.GeneralError;
            }

            return updateProfileResult;
        }

        /// <summary>
        /// Sets a user's image URL and image id through a connection the caller owns, so no session
        /// is created or disposed here; returns true only when the row was found and updated.
        /// </summary>
        public async Task<bool> UpdateAsync(string userId, string imageUrl, string imageId, TemporaryConnectionManager connection)
        {
            try
            {
                var userTable = connection.MSClient.GetTable<Model.User>();

                var user = (await userTable
                    .Where(u => u.Id == userId) // userId
                    .ToListAsync())
                    .FirstOrDefault();

                if (user != null)
                {
                    user.ImageId = imageId;
                    user.ImageUrl = imageUrl;

                    await userTable.UpdateAsync(user);

                    return true;
                }
                // When no row matches, the method returns false without writing to the table.
                return false; 
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // Service errors and other errors are both logged with LogService's default type
                // and reported to the caller only as false.
                new LogService().Log("Error updating user", ex);
                return false;
            }
            catch (Exception ex)
            {
                new LogService().Log("Error updating user", ex);
                return false;
            }
        }
    }
}
