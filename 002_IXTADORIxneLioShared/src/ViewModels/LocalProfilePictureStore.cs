/*
 * Keeps profile pictures as files in one folder of the MvvmCross file store and returns their
 * native paths as image URLs. A picture is named either by a file name the caller passes or by the
 * signed-in user's Id, which is read from the authentication context at each call. Writes, deletes
 * and lookups all take one static semaphore, so only one of them touches the files at a time,
 * across every instance. Failures are logged and give a null result instead of an exception.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore.UI;
using Cirrious.MvvmCross.Plugins.File;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class LocalProfilePictureStore : IProfilePictureService
    {
        private readonly IAuthenticationContext authenticationContext;
        private readonly IMvxFileStore fileStore;
        /// <summary>
        /// Folder within the file store. It is not created in the constructor but on demand, each
        /// time a path is built.
        /// </summary>
        private readonly string folder;

        public LocalProfilePictureStore(IAuthenticationContext authenticationContext, IMvxFileStore fileStore, string folder)
        {
            this.authenticationContext = authenticationContext;
            this.fileStore = fileStore;
            this.folder = folder;
        }

        /// <summary>
        /// Naming the file after the user's Id maps a given user to the same path every time, and
        /// Clear and GetImageUrl rely on this to find what Upload wrote.
        /// </summary>
        private string GetFilePath(IUserIdentity userIdentity)
        {
            fileStore.EnsureFolderExists(folder);
            return fileStore.PathCombine(folder, userIdentity.Id);
        }

        private string GetFilePath(string fileName)
        {
            fileStore.EnsureFolderExists(folder);
            return fileStore.PathCombine(folder, fileName);
        }

        public async Task<string> Upload(Stream stream, string fileName)
        {
            // The path, and with it the folder creation, is built before the semaphore is taken in
            // UploadFile.
            var filePath = GetFilePath(fileName);
            return await UploadFile(stream, filePath);
        }

        public async Task<string> Upload(Stream stream)
        {
            var filePath = GetFilePath(authenticationContext.User);
            return await UploadFile(stream, filePath);
        }

        protected async Task<string> UploadFile(Stream stream, string filePath)
        {
            // ConfigureAwait(false) lets the copy resume off the caller's context. It is the
            // semaphore, not the context, that keeps writes from overlapping.
            await SemaphoreSlim.WaitAsync().ConfigureAwait(false);

            try
            {
                // Try uploading the picture and returning the new picture url.
                stream.Position = 0;
                // The stream is rewound first, so a stream that was already read is copied from
                // its start. A stream that cannot seek throws at the rewind and ends in the catch
                // with null.
                using (var localFile = fileStore.OpenWrite(filePath))
                {
                    await stream.CopyToAsync(localFile).ConfigureAwait(false);
                }
                // This is the same native path that GetImageUrl later returns for the signed-in
                // user's file.
                return fileStore.NativePath(filePath);
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to upload profile picture to local storage");
                return null;
            }
            finally
            {
                SemaphoreSlim.Release();
            }
        }

        public async Task Clear()
        {
            await SemaphoreSlim.WaitAsync().ConfigureAwait(false);

            try
            {
                var filePath = GetFilePath(authenticationContext.User);
                if (fileStore.Exists(filePath))
                {
                    fileStore.DeleteFile(filePath);
                }
            }
            catch (Exception)
            {
                Log.Error("Failed to remove file");
            }
            finally
            {
                SemaphoreSlim.Release();
            }
        }

        public string GetImageUrl()
        {
            // This is a blocking wait, so a call made while an upload holds the semaphore waits
            // for the whole copy to finish.
            SemaphoreSlim.Wait();

            try
            {
                // If we have local changes to the profile picture - return them first.
                var filePath = GetFilePath(authenticationContext.User);
                if (fileStore.Exists(filePath))
                {
                    return fileStore.NativePath(filePath);
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to get local file for profile picture");
                return null;
            }
            finally
            {
                SemaphoreSlim.Release();
            }

            // Reached only when no file exists yet for the signed-in user.
            return null;
        }

        /// <summary>
        /// With a count of 1 this acts as a mutex. Because it is static, instances using different
        /// folders still wait on each other.
        /// </summary>
        private static readonly SemaphoreSlim SemaphoreSlim = new SemaphoreSlim(1);
    }
}
