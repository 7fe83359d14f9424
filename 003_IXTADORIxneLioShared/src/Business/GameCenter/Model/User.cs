/*
 * A user row of the server, with login and profile fields and the linked social account ids.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    public class User : BaseModel
    {
        public string Id { get; set; }

        public string Username { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string Name { get; set; }

        public string CountryCode { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date stays null; ValidMonth is kept as a separate flag.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        public bool ValidMonth { get; set; }

        public string Gender { get; set; }

        public bool Private { get; set; }

        public string FacebookId { get; set; }

        public string GoogleId { get; set; }

        public string TwitterId { get; set; }

        /// <summary>
        /// The same settings list type that LoginResult and GDPRResult carry.
        /// </summary>
        public List<UserSettingsResult> SettingsList { get; set; }
    }
}
