/*
 * Contract exposing whether ads apply and whether the user is ad-free.
 */
namespace IXTADOR.IxneLio.Shared.Services.Ads {
    public interface IAdMonitor {
        bool HasAds { get; }
        bool UserHasAdFreeVersion { get; }
        bool IsAdVersion { get; }
    }
}
