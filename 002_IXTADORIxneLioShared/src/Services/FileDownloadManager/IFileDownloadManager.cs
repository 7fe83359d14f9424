/*
 * Contract for downloading files over a caller-supplied HttpClient with cancellation, and for
 * handling and subscribing to download lifecycle messages for start, progress, completion and
 * error. TryDownloadFile returns a string; each On* method takes one message type, and each
 * Subscribe* method returns an MvvmCross messenger token, with only progress subscriptions
 * filtered by a message tag. IVideoDownloadManager adds an overload that also takes a password.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace IXTADOR.IxneLio.Shared.Services.FileDownloadManager
{
    public interface IFileDownloadManager
    {
        Task<string> TryDownloadFile(string url, string fileName, string fileTitle, CancellationToken cancellationToken, string messageTag, HttpClient httpClient);
        void OnDownloadProgressChanged(FileDownloadProgressChangedMessage message);
        void OnDownloadCompleted(FileDownloadCompletedMessage message);
        void OnDownloadError(FileDownloadErrorMessage message);
        void OnDownloadStarted(FileDownloadStartedMessage message);

        /// <summary>
        /// Keep the returned token: the MvvmCross messenger holds subscribers weakly by default, so
        /// a dropped token can end the subscription.
        /// </summary>
        MvxSubscriptionToken SubscribeToDownloadProgress(System.Action<FileDownloadProgressChangedMessage> action, string messageTag);

        MvxSubscriptionToken SubscribeToDownloadComplete(System.Action<FileDownloadCompletedMessage> action);

        MvxSubscriptionToken SubscribeToDownloadError(System.Action<FileDownloadErrorMessage> action);

        MvxSubscriptionToken SubscribeToDownloadStarted(System.Action<FileDownloadStartedMessage> action);

        string IsAvailable(string fileName);

        bool DeleteFile(string videoFilename);
    }

    public interface IVideoDownloadManager : IFileDownloadManager
    {
        Task<string> TryDownloadFile(string url, string fileName, string fileTitle, string password, CancellationToken cancellationToken, string messageTag, HttpClient httpClient);
    }

    public enum DownloadExceptionType
    {
        Default,
        AlreadyDownloading
    }
}
