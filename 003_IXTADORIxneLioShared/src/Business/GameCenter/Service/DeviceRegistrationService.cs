using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    /// <summary>
    /// Service DeviceRegistrationService
    /// </summary>
    public class DeviceRegistrationService
    {
        /// <summary>
        /// Registers a device to the service
        /// </summary>
        /// <param name="deviceRegistration">deviceRegistration</param>
        /// <returns>
        /// 0 if registration is successfull<br/>
        /// 6 if a unknown error occured<br/>
        /// 5 if no connection to the internet is present<br/>
        /// 13 if your http header is wrong
        /// </returns>
        public async Task<int> RegisterDeviceAsync(DeviceRegistration deviceRegistration)
        {
            // Stays 0 only when the insert completes without throwing.
            int returnValue = 0;

            try
            {
                var userTable =  MSConnectionManager.MSClient.GetTable<DeviceRegistration>();

                await userTable.InsertAsync(deviceRegistration);
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                // A 401 from the backend is reported as 13, the header case; any other backend
                // status is reported as 6.
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    returnValue = 13;
                }
                else
                {
                    returnValue = 6;
                }
            }
            catch (System.Exception)
            {
                returnValue = 5;
            }

            return returnValue;

        }

    }
}
