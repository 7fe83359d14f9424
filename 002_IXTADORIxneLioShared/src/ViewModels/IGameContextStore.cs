/*
 * Saves, loads and deletes stored chess games, either as objects or as a string.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface IGameContextStore
    {
        ChessGame GetSavedGame();

        string GetSavedGameString();

        void DeleteStoredGames();

        void SaveGame(ChessGame game);
    }
}
