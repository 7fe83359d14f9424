using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public class VideoStorageService : BaseService
    {

		/// <summary>
		/// fileName is sent as a URL parameter, so each call asks for that file's storage details.
		/// </summary>
		public async Task<VideoStorageResult> GetVideoStorageAsync(string fileName)
        {
			return await Get<VideoStorageResult>(CreateUrl("videostorage", new Dictionary<string, object> { { "fileName", fileName } }));
        }


    }
}
