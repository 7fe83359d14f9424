/*
 * Posts a device registration as JSON to 'table/deviceregistration' directly under the base
 * address, without the 'api/' prefix, and returns the plain ServiceResult.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class DeviceRegistrationService : BaseService
	{
		public async Task<ServiceResult> RegisterDeviceAsync(DeviceRegistration deviceRegistration)
		{
			return await this.Post<ServiceResult>(
				this.CreateFullUrl("table/deviceregistration"),
				this.PrepareContent(deviceRegistration));	
		}
	}
}
