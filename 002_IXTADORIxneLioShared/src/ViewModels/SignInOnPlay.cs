/*
 * Force is 0, Skip 1 and JustAsk 2.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum SignInOnPlay
    {
        Force,
        Skip,
        JustAsk
    }
}
