// Stands in for the MvvmCross 3 WebBrowser plugin (Cirrious.MvvmCross.Plugins.WebBrowser): the browser
// interface; the platform setup registers the implementation (RegisterPlatformAdaption).
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.WebBrowser
{
    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => MvxPluginManager.Current.EnsurePlatformAdaptionLoaded<PluginLoader>();
    }
}
