/*
 * Wraps a resource handler in an indexer, so indexing with a key returns the handler's string for
 * it. Nothing is cached, and every read calls the handler again.
 */
using System.Text;
using IXTADOR.IxneLio.Shared.Services.Localization;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class SettingsItemsTranslations
    {
        private readonly IResourceHandler resourceHandler;

        public SettingsItemsTranslations(IResourceHandler resourceHandler)
        {
            this.resourceHandler = resourceHandler;
        }

        public string this[string key]
        {
            get { return resourceHandler.GetString(key); }
        }
    }
}
