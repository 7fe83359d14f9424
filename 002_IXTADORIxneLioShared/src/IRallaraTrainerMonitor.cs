/*
 * Trainer prompt contracts: a view model that may show the prompt, and a monitor that counts
 * progress and records dismissals.
 */
namespace IXTADOR.IxneLio.Shared
{
    using Model;

    public enum RallaraTrainerShowProtocol {
        OnStart,
        OnReturn,
        /// <summary>
        /// Once and BackClicked are aliases with the same values as OnStart and OnReturn, so they
        /// compare equal.
        /// </summary>
        Once = OnStart,
        BackClicked = OnReturn
    }

    public interface IRallaraTrainerViewModel {
        void PossiblyPromptRallaraTrainer();
        RallaraTrainerShowProtocol ShowProtocol { get; }
    }

    public interface IRallaraTrainerMonitor {
        void DoNotAskAgain();
        void DidShowScreen();
        void ProgressTowardsPrompt();
        bool ShouldPrompt();
    }
}
