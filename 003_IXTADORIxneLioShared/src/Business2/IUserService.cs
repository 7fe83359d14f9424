/*
 * Registers and logs in users and manages their profile, image, name and email checks, and
 * settings, through async calls that return typed results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IUserService
    {
        /// <summary>
        /// Only username, password and nickname are required; country, image url, birth date,
        /// gender and settings default to null, and validMonth to false.
        /// </summary>
        Task<RegistrationResult> RegisterBasicAccountAsync(string username, string password, string nickname, string country = null, string imageUrl = null, DateTime? birthDate = null, bool validMonth = false, string gender = null, List<UserSettingsResult> settingsResult = null);
        Task<LoginResult> LoginBasicAccountAsync(string username, string password);
        Task<FacebookLoginResult> LoginWithFacebook(string token);
        Task<UploadImageResult> UploadProfileImage(Stream stream);
        /// <summary>
        /// UpdateProfile takes the old email and an emailUpdated flag along with the new email;
        /// privacy defaults to false.
        /// </summary>
        Task<ServiceResult> UpdateProfile(string userId, string nickName, string email, string countryCode, DateTime? birthDate, bool emailUpdated, string oldEmail, bool validMonth, bool loginTypeBasic, string gender = null, bool privacyPrivate = false);
        Task<ProfileResult> GetProfile();
        Task<ValidateUser> ValidateEmail(string email);
        Task<ValidateUser> ValidateName(string name);
        Task<HashEmail> HashEmail();
        Task<ServiceResult> RemoveProfileImage();
        /// <summary>
        /// Settings are posted as a sequence of objects, while reading them returns a GDPR result.
        /// </summary>
        Task<MessageResult> PostUserSettings(IEnumerable<Object> settings);
        Task<GDPRResult> GetUserSettings();
    }
}
