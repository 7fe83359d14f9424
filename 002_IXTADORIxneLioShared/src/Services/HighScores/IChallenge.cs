/*
 * Challenge contract exposing qualification and capability flags plus a view-model Type.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IChallenge
    {
        bool IsUserQualified { get; }
        bool CanBeJoinedToLiveChallenge { get; }
        bool SupportsBaseDifficultiesOnly { get; }
        bool CanSubmitGame { get; }
        Type ViewModelType { get; }
    }
}
