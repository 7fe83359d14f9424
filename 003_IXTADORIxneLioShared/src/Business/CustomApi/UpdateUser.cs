using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    /// <summary>
    /// A user with the extra fields of a profile update.
    /// </summary>
    public class UpdateUser : User
    {
        public bool EmailUpdated { get; set; }

        public string OldEmail { get; set; }

        public bool LoginTypeBasic { get; set; }
    }
}
