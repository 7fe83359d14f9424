// Stands in for the MvvmCross 3 PictureChooser plugin (Cirrious.MvvmCross.Plugins.PictureChooser): the
// picture chooser interface; the platform setup registers the implementation (RegisterPlatformAdaption).
using System.IO;
using System.Threading.Tasks;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.PictureChooser
{
    public interface IMvxPictureChooserTask
    {
        /// <summary>The picture as a stream, or null when the user cancels.</summary>
        Task<Stream> TakePicture(int maxPixelDimension, int percentQuality);

        /// <summary>The picture as a stream, or null when the user cancels.</summary>
        Task<Stream> ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality);
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => MvxPluginManager.Current.EnsurePlatformAdaptionLoaded<PluginLoader>();
    }
}
