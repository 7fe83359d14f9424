/*
 * Exposes a read-only version string alongside a separate version name.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public interface IApplicationInformation
    {
        string Version { get; }
        string VersionName { get; }
    }
}
