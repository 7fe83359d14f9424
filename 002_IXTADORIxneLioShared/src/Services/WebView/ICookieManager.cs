/*
 * Removes every cookie held by the web view layer.
 */
namespace IXTADOR.IxneLio.Shared.Services.WebView
{
    public interface ICookieManager
    {
        void RemoveAllCookies();
    }
}
