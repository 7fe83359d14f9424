/*
 * The stored video's file entry, returned with a status code.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class VideoStorageResult : ServiceResult
    {
        public VideoStorage VideoStorage { get; set; }
    }
}
