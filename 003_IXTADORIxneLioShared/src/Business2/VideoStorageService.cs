using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public class VideoStorageService : BaseService
    {

		/// <summary>
		/// fileName is not sent, so every call asks for the same storage details.
		/// </summary>
		public async Task<VideoStorageResult> GetVideoStorageAsync(string fileName)
        {
			return await Get<VideoStorageResult>(CreateUrl("videostorage"));
        }


    }
}
