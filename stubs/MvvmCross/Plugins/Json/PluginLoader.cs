// Stands in for the MvvmCross 3 Json plugin (Cirrious.MvvmCross.Plugins.Json): only its loader is referenced
// (by 001's bootstrap); nothing resolves its services, so loading it registers nothing.
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.Json
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
        }
    }
}
