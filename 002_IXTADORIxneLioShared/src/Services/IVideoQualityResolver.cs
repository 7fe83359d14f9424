/*
 * Contract that maps a base video URL to a resolved URL string.
 */
namespace IXTADOR.IxneLio.Shared.Services
{
    public interface IVideoQualityResolver
    {
        string ResolveUrl(string baseUrl);
    }
}
