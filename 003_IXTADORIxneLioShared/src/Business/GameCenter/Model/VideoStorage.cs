/*
 * The file name of a stored video, as held by VideoStorageResult.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    public class VideoStorage : BaseModel
    {
        public string FileName { get; set; }
    }
}
