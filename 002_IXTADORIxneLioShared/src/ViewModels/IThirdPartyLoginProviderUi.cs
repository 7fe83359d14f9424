/*
 * Starts a third-party login for an AuthenticationProvider.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    public interface IThirdPartyLoginProviderUi
    {
        Task LoginAsync(AuthenticationProvider provider);
    }
}
