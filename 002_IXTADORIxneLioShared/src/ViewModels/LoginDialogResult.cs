/*
 * Dialog outcomes. Cancel is 0 and is therefore the default value.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum LoginDialogResult
    {
        Cancel,
        AsAuthenticatedUser,
        AsAnonymousUser
    }
}
