/*
 * Create returns a disposable session, so whoever calls it owns the session and should dispose it.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Connection
{
    public interface IMobileServiceClientSessionFactory
    {
        IMobileServiceClientSession Create();
    }
}
