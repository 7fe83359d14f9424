/*
 * Placement options, and a provider that exposes the current online challenge with MvvmCross
 * property-change notification.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public enum OnlineChallengePlacement
    {
        Home,
        PlayMe
    }

    public interface IOnlineChallengeProvider : IMvxNotifyPropertyChanged
    {
        IOnlineChallenge CurrentChallenge { get; }
    }
}
