// Stands in for the MvvmCross 3 File plugin (Cirrious.MvvmCross.Plugins.File): the file store interface;
// the platform setup registers the implementation (RegisterPlatformAdaption).
using System.IO;
using Cirrious.CrossCore.Plugins;

namespace Cirrious.MvvmCross.Plugins.File
{
    public interface IMvxFileStore
    {
        bool Exists(string path);
        void EnsureFolderExists(string folderPath);
        string PathCombine(string items0, string items1);
        string NativePath(string path);
        Stream OpenWrite(string path);
        void DeleteFile(string path);
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => MvxPluginManager.Current.EnsurePlatformAdaptionLoaded<PluginLoader>();
    }
}
