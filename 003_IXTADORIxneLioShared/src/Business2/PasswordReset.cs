/*
 * Plain data holder pairing a reset Guid string with a new Password.
 */
namespace IXTADOR.IxneLio.Shared.Business2
{
	public class PasswordReset
	{
		public string Guid { get; set; }

		public string Password { get; set; }
	}
}
