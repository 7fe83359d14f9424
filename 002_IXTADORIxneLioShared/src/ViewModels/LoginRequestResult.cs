/*
 * RegisterForFree is 0 and Login is 1.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum LoginRequestResult
    {
        RegisterForFree,
        Login
    }
}
