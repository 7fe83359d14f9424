/*
 * Contract that returns the user's country and an image URL resized to given dp dimensions.
 */
namespace IXTADOR.IxneLio.Shared.Services.DeviceUserManager
{
    public interface IDeviceUserManager
    {
        string GetUserCountry();
        string GetImageResizedUrl(string url, int dpWidth, int dpHeight);
    }
}
