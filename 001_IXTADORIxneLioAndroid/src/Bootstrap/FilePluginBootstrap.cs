using Cirrious.CrossCore.Plugins;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;

using File = Cirrious.MvvmCross.Plugins.File.PluginLoader;

namespace IXTADOR.IxneLio.Android.Bootstrap
{
    /// <summary>
    /// Class.
    /// </summary>
    public class FilePluginBootstrap
        : MvxPluginBootstrapAction<File>
    {
    }
}
