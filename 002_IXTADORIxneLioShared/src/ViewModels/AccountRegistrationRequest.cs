/*
 * Carries the fields of a new account registration as values that are set once in the constructor
 * and only read afterwards, since every setter is private. Birth date and gender are optional:
 * when omitted, they default to null and an empty string.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class AccountRegistrationRequest
    {
        public string Username { get; private set; }
        public string Password { get; private set; }
        public string Nickname { get; private set; }
        public string CountryKey { get; private set; }
        public DateTime? BirthDate { get; private set; }
        public string Gender { get; private set; }

        public AccountRegistrationRequest(string username, string password, string nickname, string countryKey, DateTime? birthDate = null, string gender = "")
        {
            Username = username;
            Password = password;
            Nickname = nickname;
            CountryKey = countryKey;
            BirthDate = birthDate;
            Gender = gender;
        }
    }
}
