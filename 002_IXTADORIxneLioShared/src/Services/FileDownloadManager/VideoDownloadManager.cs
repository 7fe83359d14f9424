/*
 * Downloads a video into the file store's "Videos" folder and reports each stage through the
 * MvvmCross messenger. TryDownloadFile claims the file name in a shared set, publishes a started
 * message, streams the response body to the file and publishes progress after every chunk, then
 * publishes completion with the native path. On any failure it deletes the partial file, publishes
 * an error and rethrows a DownloadException, and the name is released in every case. The Subscribe
 * methods register strong subscriptions on the same messenger that these publications go to.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace IXTADOR.IxneLio.Shared.Services.FileDownloadManager
{
	/// <summary>
	/// Downloads videos into the app's "Videos" folder and tells subscribers about each download
	/// through the messenger. A file is downloaded once at a time; a failed download leaves no file.
	/// </summary>
	public class VideoDownloadManager : IVideoDownloadManager
	{
		/// <summary>
		/// This relative folder is shared with IsAvailable and DeleteFile, so all three resolve a
		/// file name to the same path.
		/// </summary>
		private const string FolderName = "Videos";

		private readonly IMvxMessenger messenger;
		private readonly IMvxFileStore fileStore;
		/// <summary>
		/// Holds the names of files currently being downloaded. Access is locked on the set itself
		/// because downloads can run concurrently.
		/// </summary>
		private readonly HashSet<string> downloading = new HashSet<string>();

		public VideoDownloadManager(IMvxMessenger messenger, IMvxFileStore fileStore)
		{
			this.messenger = messenger;
			this.fileStore = fileStore;
		}

		public Task<string> TryDownloadFile(string url, string fileName, string fileTitle, CancellationToken cancellationToken, string messageTag, HttpClient httpClient)
		{
			// Passing a null password means the request is sent without an Authorization header.
			return TryDownloadFile(url, fileName, fileTitle, null, cancellationToken, messageTag, httpClient);
		}

		/// <summary>
		/// The password is sent as basic authentication with an empty user name. Returns the native
		/// path of the stored file.
		/// </summary>
		public async Task<string> TryDownloadFile(string url, string fileName, string fileTitle, string password, CancellationToken cancellationToken, string messageTag, HttpClient httpClient)
		{
			lock (downloading)
			{
				// A second call for a name that is already downloading throws before anything is
				// published or written. Because this throw is outside the try, the finally block
				// does not release the first call's name.
				if (!downloading.Add(fileName))
					throw new DownloadException(DownloadExceptionType.AlreadyDownloading, fileName);
			}

			var filePath = fileStore.PathCombine(FolderName, fileName);
			try
			{
				fileStore.EnsureFolderExists(FolderName);
				OnDownloadStarted(new FileDownloadStartedMessage(this, url, filePath, fileName, fileTitle));

				// When no client is supplied, a new HttpClient is created for this download.
				var client = httpClient ?? new HttpClient();
				var request = new HttpRequestMessage(HttpMethod.Get, url);
				// An empty or null password sends no header. Otherwise the credential is the
				// base64 of ":" followed by the password, for example ":pw" for the password "pw".
				if (!string.IsNullOrEmpty(password))
					request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(":" + password)));

				// ResponseHeadersRead makes SendAsync return once the headers arrive, so the body
				// is streamed to the file instead of being buffered in memory first.
				using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
				{
					// A non-success status throws here, so the catch block cleans up and publishes
					// the error.
					response.EnsureSuccessStatusCode();
					// ContentLength is null when the server does not send it, and progress then
					// carries no percentage.
					var length = response.Content.Headers.ContentLength;
					using (var input = await response.Content.ReadAsStreamAsync())
					using (var output = fileStore.OpenWrite(filePath))
					{
						var buffer = new byte[81920];
						long received = 0;
						int count;
						while ((count = await input.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
						{
							await output.WriteAsync(buffer, 0, count, cancellationToken);
							received += count;
							// Example: after 40960 of 163840 bytes the percentage is 25.0. A
							// missing or zero length gives null, which also avoids dividing by
							// zero.
							OnDownloadProgressChanged(new FileDownloadProgressChangedMessage(this, url, filePath, fileName, fileTitle,
								length.HasValue && length.Value > 0 ? received * 100.0 / length.Value : (double?)null));
						}
					}
				}

				// Only the completed message and the return value carry the native path; the
				// started, progress and error messages carry the file-store path.
				var nativePath = fileStore.NativePath(filePath);
				OnDownloadCompleted(new FileDownloadCompletedMessage(this, url, nativePath, fileName, fileTitle));
				return nativePath;
			}
			catch (Exception ex)
			{
				// Any failure, including cancellation, removes the partly written file, so a file
				// under this name only remains after a complete download.
				if (fileStore.Exists(filePath))
					fileStore.DeleteFile(filePath);
				var error = new DownloadException(DownloadExceptionType.Default, ex.Message, ex);
				OnDownloadError(new FileDownloadErrorMessage(this, url, filePath, fileName, fileTitle, error));
				// Callers always receive a DownloadException of the Default type that wraps the
				// original exception.
				throw error;
			}
			finally
			{
				lock (downloading)
				{
					// Releasing the name on success and on failure lets a later call download the
					// same file again.
					downloading.Remove(fileName);
				}
			}
		}

		public void OnDownloadProgressChanged(FileDownloadProgressChangedMessage message)
		{
			messenger.Publish(message);
		}

		public void OnDownloadCompleted(FileDownloadCompletedMessage message)
		{
			messenger.Publish(message);
		}

		public void OnDownloadError(FileDownloadErrorMessage message)
		{
			messenger.Publish(message);
		}

		public void OnDownloadStarted(FileDownloadStartedMessage message)
		{
			messenger.Publish(message);
		}

		public MvxSubscriptionToken SubscribeToDownloadProgress(Action<FileDownloadProgressChangedMessage> action, string messageTag)
		{
			// The messenger holds the action strongly, so the subscriber stays registered until
			// the token is disposed. The tag limits delivery to messages published with that tag.
			return messenger.Subscribe(action, MvxReference.Strong, messageTag);
		}

		public MvxSubscriptionToken SubscribeToDownloadComplete(Action<FileDownloadCompletedMessage> action)
		{
			return messenger.Subscribe(action, MvxReference.Strong);
		}

		public MvxSubscriptionToken SubscribeToDownloadError(Action<FileDownloadErrorMessage> action)
		{
			return messenger.Subscribe(action, MvxReference.Strong);
		}

		public MvxSubscriptionToken SubscribeToDownloadStarted(Action<FileDownloadStartedMessage> action)
		{
			return messenger.Subscribe(action, MvxReference.Strong);
		}

		/// <summary>
		/// The native path of a downloaded file, or null.
		/// </summary>
		public string IsAvailable(string fileName)
		{
			var filePath = fileStore.PathCombine(FolderName, fileName);
			// Only checks that the file exists, not whether a download of it is still running.
			return fileStore.Exists(filePath) ? fileStore.NativePath(filePath) : null;
		}

		public bool DeleteFile(string videoFilename)
		{
			var filePath = fileStore.PathCombine(FolderName, videoFilename);
			// A missing file returns false instead of throwing.
			if (!fileStore.Exists(filePath))
				return false;
			fileStore.DeleteFile(filePath);
			return true;
		}
	}
}
