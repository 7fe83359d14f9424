/*
 * Declares the user account operations: registration, login, reading and updating profiles,
 * uploading and removing profile images, checking names and emails, and play-live qualification.
 * Most methods identify the user by a string id and return a dedicated result type.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public interface IUserService
    {
        /// <summary>
        /// Only username, password and nickname are required; country, imageUrl, birthDate and
        /// gender default to null, and validMonth defaults to false.
        /// </summary>
        Task<RegistrationResult> RegisterBasicAccountAsync(string username, string password, 
            string nickname, string country = null, string imageUrl = null, DateTime? birthDate = null, bool validMonth = false, string gender = null);
        Task<LoginResult> LoginBasicAccountAsync(string username, string password);
        Task<PlayLiveQualifyInfoResult> GetPlayLiveQualifyInfoAsync(string userId);
        Task<UploadImageResult> UploadProfileImage(Stream stream,string gameCenterUserId);
        /// <summary>
        /// Callers pass emailUpdated and oldEmail together with the new email. gender defaults to
        /// null and privacyPrivate to false.
        /// </summary>
        Task<UpdateProfileResult> UpdateProfile(string userId, string nickName, string email, string countryCode, DateTime birthDate, bool emailUpdated, string oldEmail, bool validMonth, bool loginTypeBasic, string gender = null, bool privacyPrivate = false);
        Task<ProfileResult> GetProfile(string userId);
        Task<ValidateUser> ValidateEmail(string userId, string email);
        Task<ValidateUser> ValidateName(string userId, string name);
        Task<UpdateProfileResult> RemoveProfileImage(string userId);
        /// <summary>
        /// This method returns a plain bool instead of a result type, and it takes a
        /// TemporaryConnectionManager supplied by the caller.
        /// </summary>
        Task<bool> UpdateAsync(string userId, string imageUrl, string imageId, TemporaryConnectionManager connection);
    }
}
