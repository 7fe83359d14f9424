/*
 * The username and password sent to log in.
 */
namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    public class UserLogin
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
