/*
 * Contract for hint and undo consumables per rallara year level: query their availability and
 * price, and use one through UseHint or UseUndo, each returning a bool.
 */
namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public interface IManaService
    {
        ConsumableLevelStatus GetAvailableHints(int rallaraYearLevel);
        ConsumableLevelStatus GetAvailableUndo(int rallaraYearLevel);

        int GetHintPrice(int rallaraYearLevel);
        int GetUndoPrice(int rallaraYearLevel);

        bool UseHint(int rallaraYearlevel);
        bool UseUndo(int rallaraYearlevel);
    }
}
