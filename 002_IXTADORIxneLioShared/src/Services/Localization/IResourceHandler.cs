/*
 * Looks up a localized string by its key.
 */
namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    public interface IResourceHandler
    {
        string GetString(string key);
    }
}
