/*
 * The outcome of a login: whether the user is signed in, the username and nickname, the auth id
 * and token with its expiry, and the settings.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class LoginResult : ServiceResult
    {
        public bool IsLoggedIn { get; set; }

        public string Username { get; set; }

        public string Nickname { get; set; }

        public string AuthId { get; set; }

        public string AuthToken { get; set; }

        public DateTime TokenExpiry { get; set; }

        public string GameCenterUserId { get; set; }

        public string ImageUrl { get; set; }

        public List<UserSettingsResult> SettingsList { get; set; }
    }
}
