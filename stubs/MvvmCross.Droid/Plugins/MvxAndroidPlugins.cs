// Stands in for the Android parts of the MvvmCross 3 plugins the app loads (File, WebBrowser, PictureChooser,
// DownloadCache): files live in a folder on this machine, a web page is opened through an ACTION_VIEW intent,
// the picture chooser answers with the file the host was given, else as if the user cancelled (there is no
// camera or gallery).
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.PictureChooser;
using Cirrious.MvvmCross.Plugins.WebBrowser;

namespace Cirrious.MvvmCross.Plugins.Droid
{
    public static class MvxAndroidPluginAdaptions
    {
        /// <summary>Tells the plugin manager how to load the Android part of each plugin.</summary>
        public static void Register(IMvxPluginManager manager, string filesFolder)
        {
            manager.RegisterPlatformAdaption<File.PluginLoader>(
                () => Mvx.RegisterSingleton<IMvxFileStore>(new MvxAndroidFileStore(filesFolder)));
            manager.RegisterPlatformAdaption<WebBrowser.PluginLoader>(
                () => Mvx.RegisterSingleton<IMvxWebBrowserTask>(new MvxWebBrowserTask()));
            manager.RegisterPlatformAdaption<PictureChooser.PluginLoader>(
                () => Mvx.RegisterSingleton<IMvxPictureChooserTask>(new MvxPictureChooserTask()));
            manager.RegisterPlatformAdaption<DownloadCache.PluginLoader>(() => { });
        }
    }

    /// <summary>Paths are relative to the root folder.</summary>
    public class MvxAndroidFileStore : IMvxFileStore
    {
        private readonly string _root;

        public MvxAndroidFileStore(string rootFolder)
        {
            _root = rootFolder;
            Directory.CreateDirectory(_root);
        }

        public string NativePath(string path) => Path.Combine(_root, path ?? string.Empty);

        public bool Exists(string path) => System.IO.File.Exists(NativePath(path));

        public void EnsureFolderExists(string folderPath) => Directory.CreateDirectory(NativePath(folderPath));

        public string PathCombine(string items0, string items1) => Path.Combine(items0, items1);

        public Stream OpenWrite(string path)
        {
            var full = NativePath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            return new FileStream(full, FileMode.Create, FileAccess.Write);
        }

        public void DeleteFile(string path)
        {
            var full = NativePath(path);
            if (System.IO.File.Exists(full))
                System.IO.File.Delete(full);
        }
    }

    public class MvxWebBrowserTask : IMvxWebBrowserTask
    {
        public void ShowWebPage(string url)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            if (Mvx.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) && top.Activity != null)
                top.Activity.StartActivity(intent);
            else
                Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext.StartActivity(intent);
        }
    }

    /// <summary>No camera or gallery here: a request answers with the file in ChosenFile (set by a test, or by
    /// the environment variable IXNELIO_PICTURE_FILE for the console host), else it ends as cancelled (null).</summary>
    public class MvxPictureChooserTask : IMvxPictureChooserTask
    {
        /// <summary>The picture the user "takes" or "picks"; null: the user cancels.</summary>
        public static string ChosenFile { get; set; } = Environment.GetEnvironmentVariable("IXNELIO_PICTURE_FILE");

        public Task<Stream> TakePicture(int maxPixelDimension, int percentQuality) => Task.FromResult(Chosen());

        public Task<Stream> ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality) => Task.FromResult(Chosen());

        private static Stream Chosen()
            => ChosenFile == null ? null : new MemoryStream(System.IO.File.ReadAllBytes(ChosenFile));
    }
}
