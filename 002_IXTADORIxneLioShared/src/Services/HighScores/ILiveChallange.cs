/*
 * Live challenge contract: an IChallenge that can also qualify the user.
 */
namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface ILiveChallange : IChallenge
    {
        void QualifyUser();
    }
}
