/*
 * Uploads a picture stream and returns a string, clears the picture, and gives the image url.
 */
using System.IO;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    using Stream = System.IO.Stream;

    public interface IProfilePictureService
    {
        Task<string> Upload(Stream stream);

        Task Clear();

        string GetImageUrl();
    }
}
