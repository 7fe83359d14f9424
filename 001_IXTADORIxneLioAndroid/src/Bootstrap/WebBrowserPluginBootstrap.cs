using Cirrious.CrossCore.Plugins;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;

using WebBrowser = Cirrious.MvvmCross.Plugins.WebBrowser.PluginLoader;

namespace IXTADOR.IxneLio.Android.Bootstrap
{
    /// <summary>
    /// Class.
    /// </summary>
    public class WebBrowserPluginBootstrap
        : MvxPluginBootstrapAction<WebBrowser>
    {
    }
}
