/*
 * Reports whether a network connection is currently available.
 */
namespace IXTADOR.IxneLio.Shared.Services.Network
{
    public interface INetworkConnectionStatusProvider
    {
        bool IsNetworkAvailable();
    }
}
