/*
 * Keeps one saved chess game as a string in a key-value store under a versioned key. On reading,
 * it falls back to older keys when the current key is empty. Saving writes only the current key,
 * and deleting clears the current key and every legacy key.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GameContextStore : IGameContextStore
    {
        private const string GameContextStoreKey = "GameContext.Game.01";

        private readonly IKeyValueStore store;

        // These keys are deprecated
        private readonly List<string> legacyStoreKeys = new List<string>
        {
            "GameContext.Game",
        };

        public GameContextStore(IKeyValueStore store)
        {
            this.store = store;
        }

        public ChessGame GetSavedGame()
        {
            // This reads the store twice, once to test the value and once to build the game.
            if (!GetSavedGameString().IsNullOrEmpty())
            {
                return new ChessGame(GetSavedGameString());
            }

            var legacyGame = GetLegacyGameString();

            // A game found under a legacy key gets UndoMoveWasUsed reset to false. Null means no
            // game was found under any key.
            return legacyGame.IsNullOrEmpty() ? null : new ChessGame(legacyGame) {UndoMoveWasUsed = false};
        }

        public void DeleteStoredGames()
        {
            // Null is written to every key. Otherwise GetSavedGame would still return a game found
            // under a legacy key.
            store.Set(GameContextStoreKey, null);
            foreach (var legacyStoreKey in legacyStoreKeys)
            {
                store.Set(legacyStoreKey, null);
            }
        }

        public void SaveGame(ChessGame game)
        {
            // Legacy keys are left alone. Because reads check the current key first, the saved
            // game takes precedence over them.
            store.Set(GameContextStoreKey, game.Save());
        }

        public string GetSavedGameString()
        {
            return store.Get(GameContextStoreKey);
        }

        private string GetLegacyGameString()
        {
            // Keys are checked in list order and the first non-empty value wins. The empty string
            // returned below means no game was found.
            foreach (var legacyStoreKey in legacyStoreKeys)
            {
                if (!store.Get(legacyStoreKey).IsNullOrEmpty())
                {
                    return store.Get(legacyStoreKey);
                }
            }
            return string.Empty;
        }
    }
}
