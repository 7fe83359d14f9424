/*
 * Device actions: open a URL in a browser, show or hide the keyboard, and share image bytes under
 * a file name.
 */
namespace IXTADOR.IxneLio.Shared.Services.DeviceActionsService
{
    public interface IDeviceActionsService
    {
        void OpenBrowser(string url);
        void HideKeyboard();
        void ShowKeyboard();
        void ShareImage(byte[] imageData, string fileName);
    }
}
