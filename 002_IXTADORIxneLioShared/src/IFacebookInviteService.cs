/*
 * Contract for showing a Facebook app-invite dialog and registering a view of any type.
 */
namespace IXTADOR.IxneLio.Shared
{
    public interface IFacebookInviteService
    {
        void ShowAppInviteDialog();

        void RegisterView<T>(T view);
    }
}
