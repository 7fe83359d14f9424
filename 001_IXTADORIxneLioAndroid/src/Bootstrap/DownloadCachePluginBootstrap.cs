using Cirrious.CrossCore.Plugins;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;

using DownloadCache = Cirrious.MvvmCross.Plugins.DownloadCache.PluginLoader;

namespace IXTADOR.IxneLio.Android.Bootstrap
{
    /// <summary>
    /// Class.
    /// </summary>
    public class DownloadCachePluginBootstrap
        : MvxPluginBootstrapAction<DownloadCache>
    {
    }
}
