using Cirrious.CrossCore.Plugins;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;

using Json = Cirrious.MvvmCross.Plugins.Json.PluginLoader;

namespace IXTADOR.IxneLio.Android.Bootstrap
{
    /// <summary>
    /// Class.
    /// </summary>
    public class JsonPluginBootstrap
        : MvxPluginBootstrapAction<Json>
    {
    }
}
