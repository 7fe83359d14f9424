using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    /// <summary>
    /// The server's answer to a login: the user, the Game Center id and the auth token.
    /// </summary>
    public class UserLoginReturn : ServiceResult
    {
        public string Username { get; set; }

        public string Name { get; set; }

        public string AuthId { get; set; }

        public string AuthToken { get; set; }

        public DateTime AuthTokenExpiry { get; set; }

        public string GameCenterUserId { get; set; }

        public string ImageUrl { get; set; }

        public List<UserSettingsResult> SettingsList { get; set; }
    }
}
