/*
 * The e-mail address of the account whose password is reset.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    public class ResetUserPassword : BaseModel
    {
        public string Email { get; set; }
    }
}
