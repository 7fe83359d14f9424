/*
 * Stores the device registration. Reading is synchronous, while UpdateDeviceRegistration returns a
 * Task that callers should await.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.PushNotification
{
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

    public interface IDeviceRegistrationStore
    {
        DeviceRegistration GetDeviceRegistration();

        Task UpdateDeviceRegistration(DeviceRegistration deviceRegistration);
    }
}
