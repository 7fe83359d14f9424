/*
 * A mutable profile record, plus helpers to change the nickname in place and to compare two
 * profiles field by field.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserProfile
    {
        public static UserProfile Empty()
        {
            // Text fields become empty, the birth date is null, and IsPrivate keeps its false
            // default.
            return new UserProfile(string.Empty, string.Empty, string.Empty, string.Empty, null, string.Empty);
        }

        public string Nickname { get; set; }

        public string Email { get; set; }

        public string CountryCode { get; set; }

        public string ImageUrl { get; set; }

        public string Gender { get; set; }

        public DateTime? BirthDate { get; set; }
        
        public bool IsPrivate { get; set; }

        public UserProfile(string nickname, string email, string countryCode = "", string imageUrl = "", DateTime? birthDate = null, string gender = "", bool isPrivate = false)
        {
            Nickname = nickname;
            Email = email;
            // Only the country code and image URL are coalesced to empty, so a null nickname,
            // email or gender stays null.
            CountryCode = countryCode ?? string.Empty;
            ImageUrl = imageUrl ?? string.Empty;
            BirthDate = birthDate;
            Gender = gender;
            IsPrivate = isPrivate;
        }
    }

    public static class UserProfileExtensions
    {
        public static UserProfile WithNickname(this UserProfile profile, string nickname)
        {
            // Alters the passed instance and returns that same object, not a copy.
            profile.Nickname = nickname;
            return profile;
        }
        public static bool IsEqualTo(this UserProfile profile, UserProfile userProfile)
        {
            // Compares six fields but not IsPrivate, so profiles differing only in privacy count
            // as equal. Two null birth dates match.
            return profile.Email == userProfile.Email 
                && profile.Nickname == userProfile.Nickname
                && profile.CountryCode == userProfile.CountryCode
                && profile.ImageUrl == userProfile.ImageUrl
                && profile.BirthDate == userProfile.BirthDate 
                && profile.Gender == userProfile.Gender;
        }
    }
}
