/*
 * Persists a single DeviceRegistration under one fixed storage key. The update method overwrites
 * whatever was stored, and the getter reads it back straight from storage.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.Services.PushNotification
{
    public class DeviceRegistrationStore : IDeviceRegistrationStore
    {
        private const string DeviceRegistrationStoreKey = "DeviceRegistrationStore";
        private readonly IDataStorage dataStore;

        public DeviceRegistrationStore(IDataStorage dataStore)
        {
            this.dataStore = dataStore;
        }

        public DeviceRegistration GetDeviceRegistration()
        {
            return dataStore.GetStoredObject<DeviceRegistration>(DeviceRegistrationStoreKey);
        }

        /// <summary>
        /// The method is declared async but awaits nothing, so the storage write finishes before
        /// the returned task completes.
        /// </summary>
        public async Task UpdateDeviceRegistration(DeviceRegistration deviceRegistration)
        {
            dataStore.UpdateStoredObject(DeviceRegistrationStoreKey, deviceRegistration);
        }
    }
}
