using System;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// The signed-in user's profile. BirthDate is null when not set.
    /// </summary>
    public class ProfileResult : ServiceResult
    {
        public string NickName { get; set; }

        public string Email { get; set; }

        public string CountryCode { get; set; }

        public string ImageUrl { get; set; }

        public DateTime? BirthDate { get; set; }

        public bool ValidMonth { get; set; }

        public string Gender { get; set; }

        public bool Private { get; set; }
    }
}
