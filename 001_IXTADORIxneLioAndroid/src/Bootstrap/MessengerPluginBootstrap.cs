using Cirrious.CrossCore.Plugins;

using Messenger = Cirrious.MvvmCross.Plugins.Messenger.PluginLoader;

namespace IXTADOR.IxneLio.Android.Bootstrap
{
    /// <summary>
    /// Class.
    /// </summary>
    public class MessengerPluginBootstrap
        : MvxPluginBootstrapAction<Messenger>
    {
    }
}
