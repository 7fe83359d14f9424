/*
 * Notified when the user signs in.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public interface IStatisticsHost
    {
        void UserSignedIn();
    }
}
