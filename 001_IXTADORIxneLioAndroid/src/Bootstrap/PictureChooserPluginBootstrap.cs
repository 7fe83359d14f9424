using Cirrious.CrossCore.Plugins;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;

using PictureChooser = Cirrious.MvvmCross.Plugins.PictureChooser.PluginLoader;

namespace IXTADOR.IxneLio.Android.Bootstrap
{
    /// <summary>
    /// Class.
    /// </summary>
    public class PictureChooserPluginBootstrap
        : MvxPluginBootstrapAction<PictureChooser>
    {
    }
}
