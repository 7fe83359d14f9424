/*
 * Requests a password reset by posting the email, wrapped in a ResetUserPassword object, to
 * 'requestpasswordreset'; failures come back as status codes in the result, not as exceptions.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class ResetUserPasswordService : BaseService, IResetUserPasswordService
	{
		public async Task<ResetUserPasswordResult> ResetPasswordAsync(string email)
		{
			var resetUser = new ResetUserPassword() {
				Email = email
			};

			return await this.Post<ResetUserPasswordResult>(this.CreateUrl("requestpasswordreset"), this.PrepareContent(resetUser));
		}
	}
}
