/*
 * Tests for the video download manager, run against a temporary folder and an HTTP handler that
 * gives a fixed answer. The handler can hold its answer back until a gate opens, which keeps a
 * download in flight. The tests cover a successful download with its messages and deletion, a
 * failed download, and a second download of a file that is already downloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The device file store, kept in a temporary folder.
    /// </summary>
    public class FolderFileStore : IMvxFileStore
    {
        /// <summary>
        /// A fresh folder under the temp path for each instance, so tests do not see each other's
        /// files.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public bool Exists(string path) { return File.Exists(NativePath(path)); }
        public void EnsureFolderExists(string folderPath) { Directory.CreateDirectory(NativePath(folderPath)); }
        public string PathCombine(string items0, string items1) { return Path.Combine(items0, items1); }
        /// <summary>
        /// Every relative path the manager uses resolves under Root.
        /// </summary>
        public string NativePath(string path) { return Path.Combine(Root, path); }
        public Stream OpenWrite(string path) { return File.Create(NativePath(path)); }
        public void DeleteFile(string path) { File.Delete(NativePath(path)); }
    }

    /// <summary>
    /// Answers every request with the given status and body, once the gate opens.
    /// </summary>
    public class FixedResponseHandler : HttpMessageHandler
    {
        private readonly HttpStatusCode status;
        private readonly byte[] body;
        /// <summary>
        /// SendAsync waits on this gate. When the handler is built with open set to false, the
        /// answer is held until the test sets the result.
        /// </summary>
        public readonly TaskCompletionSource<bool> Gate = new TaskCompletionSource<bool>();
        /// <summary>
        /// The last request sent, kept so the test can check its headers.
        /// </summary>
        public HttpRequestMessage Request;

        public FixedResponseHandler(HttpStatusCode status, byte[] body, bool open = true)
        {
            this.status = status;
            this.body = body;
            if (open)
                Gate.SetResult(true);
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            await Gate.Task;
            return new HttpResponseMessage(status) { Content = new ByteArrayContent(body) };
        }
    }

    public class VideoDownloadTests
    {
        private readonly FolderFileStore fileStore = new FolderFileStore();
        private readonly VideoDownloadManager manager;

        public VideoDownloadTests()
        {
            manager = new VideoDownloadManager(new MvxMessengerHub(), fileStore);
        }

        [Fact]
        public async Task DownloadedVideoIsStoredAndAnnounced()
        {
            var events = new List<string>();
            // Held in a local so the subscription tokens stay referenced until the download has
            // finished.
            var tokens = new[]
            {
                manager.SubscribeToDownloadStarted(m => events.Add("started " + m.FileName)),
                manager.SubscribeToDownloadProgress(m => events.Add("progress " + m.Progress), "url"),
                manager.SubscribeToDownloadComplete(m => events.Add("completed " + m.FilePath))
            };
            var handler = new FixedResponseHandler(HttpStatusCode.OK, new byte[] { 1, 2, 3, 4 });

            // The added "secret" argument makes the request carry Basic authorization, which is
            // asserted below.
            var path = await manager.TryDownloadFile("http://127.0.0.1:5080/videos/a.mp4", "a.mp4", "A", "secret", default(CancellationToken), "url", new HttpClient(handler));

            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(path));
            Assert.Equal(path, manager.IsAvailable("a.mp4"));
            // A four-byte body gives a single progress message at 100.
            Assert.Equal(new[] { "started a.mp4", "progress 100", "completed " + path }, events);
            Assert.Equal("Basic", handler.Request.Headers.Authorization.Scheme);
            // The first delete removes the file and returns true; a second finds nothing and
            // returns false.
            Assert.True(manager.DeleteFile("a.mp4"));
            Assert.Null(manager.IsAvailable("a.mp4"));
            Assert.False(manager.DeleteFile("a.mp4"));
        }

        [Fact]
        public async Task FailedDownloadLeavesNoFileAndIsReported()
        {
            DownloadException reported = null;
            var token = manager.SubscribeToDownloadError(m => reported = m.Exception);

            // A 404 answer must throw a DownloadException, and the same instance must go to the
            // error subscribers.
            var thrown = await Assert.ThrowsAsync<DownloadException>(() => manager.TryDownloadFile("http://127.0.0.1:5080/videos/b.mp4", "b.mp4", "B", default(CancellationToken), null,
                new HttpClient(new FixedResponseHandler(HttpStatusCode.NotFound, new byte[0]))));

            Assert.Same(thrown, reported);
            Assert.Equal(DownloadExceptionType.Default, thrown.Type);
            // No file remains registered after the failure.
            Assert.Null(manager.IsAvailable("b.mp4"));
        }

        [Fact]
        public async Task SameFileIsNotDownloadedTwiceAtOnce()
        {
            // The gate is closed, so the first download stays in flight.
            var handler = new FixedResponseHandler(HttpStatusCode.OK, new byte[] { 7 }, false);
            var first = manager.TryDownloadFile("http://127.0.0.1:5080/videos/c.mp4", "c.mp4", "C", default(CancellationToken), null, new HttpClient(handler));

            // The same file name asked for again while in flight is refused.
            var second = await Assert.ThrowsAsync<DownloadException>(() => manager.TryDownloadFile("http://127.0.0.1:5080/videos/c.mp4", "c.mp4", "C", default(CancellationToken), null, new HttpClient(handler)));
            // Opened only after the refusal, so the first download can then complete and return
            // its path.
            handler.Gate.SetResult(true);

            Assert.Equal(DownloadExceptionType.AlreadyDownloading, second.Type);
            Assert.NotNull(await first);
        }
    }
}
