/*
 * The address of an uploaded image, returned with a status code.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class UploadImageResult : ServiceResult
    {
        public string Url { get; set; }
    }
}
