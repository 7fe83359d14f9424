/*
 * Looks up a stored video record by file name through a mobile service session and returns it
 * inside a VideoStorageResult rather than throwing. Failures are logged with the file name and
 * turned into distinct non-zero status codes.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
    using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
    using IXTADOR.IxneLio.Shared.Business.ReturnResults;
    using Microsoft.WindowsAzure.MobileServices;

    public class VideoStorageService
    {
        public async Task<VideoStorageResult> GetVideoStorageAsync(string fileName)
        {
            var videoStorageResult = new VideoStorageResult();

            try
            {
                using (var session = MobileServiceClientSession.Create())
                {
                    var videoStorageFile = session.MobileServiceClient.GetTable<VideoStorage>();
                    // The filter runs as a table query. Every match is fetched and only the first
                    // is kept, so VideoStorage stays null when no row matches while StatusCode is
                    // still set to 0.
                    var videoStorage = await videoStorageFile.Where(u => u.FileName == fileName).ToListAsync();
                    videoStorageResult.VideoStorage = videoStorage.FirstOrDefault();
                    videoStorageResult.StatusCode = 0;
                }
            }
            catch (MobileServiceInvalidOperationException e)
            {
                new LogService().Log("Error get video storage error", e, LogService.LogType.Error, fileName);
                videoStorageResult.StatusCode = 6;

            }
            catch (Exception e)
            {
                new LogService().Log("Error get video storage error", e, LogService.LogType.Error, fileName);
                videoStorageResult.StatusCode = 5;
            }


            return videoStorageResult;
        }
    }
}
