// Stands in for the MvvmCross 3 DownloadCache plugin (Cirrious.MvvmCross.Plugins.DownloadCache): only its
// loader is referenced (by 001's bootstrap); the platform part, if any, is registered by the platform setup.
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.DownloadCache
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => MvxPluginManager.Current.EnsurePlatformAdaptionLoaded<PluginLoader>();
    }
}
