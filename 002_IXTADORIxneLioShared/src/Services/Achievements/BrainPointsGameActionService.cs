/*
 * Prices hints and undo moves in Energy from the player's wallet and pays out Energy when a game
 * ends, using per-level settings. Every method first finds the level whose LevelId matches the
 * given level number. An unknown level earns nothing, costs 0, and cannot be used. UseHint and
 * UseUndo rely on GetAvailableHints and GetAvailableUndo to decide whether to charge.
 */
using System;
using System.Linq;

using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public class BrainPointsGameActionService : IInGameActionService, IManaService
    {
        private readonly IUserWalletStore userWalletStore;

        private readonly ILevelStore levelStore;

        public BrainPointsGameActionService(ILevelStore levelStore, IUserWalletStore userWalletStore)
        {
            this.levelStore = levelStore;
            this.userWalletStore = userWalletStore;
        }

        /// <summary>
        /// Adds the level's earned mana for this result, with the undo flag passed through, and
        /// then syncs the offline currency balance.
        /// </summary>
        public async System.Threading.Tasks.Task GameEnd(ChessGameResult result, int rallaraYearLevel, bool undoMoveWasUsed)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            if (currentLevel == null)
            {
                return;
            }

            this.userWalletStore.Add(CurrencyType.Energy, currentLevel.GetEarnedMana(result, undoMoveWasUsed));
            this.userWalletStore.SyncAsyncOfflineCurrency();
        }

        public ConsumableLevelStatus GetAvailableHints(int rallaraYearLevel)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            if (currentLevel == null)
            {
                return new ConsumableLevelStatus(0, false);
            }

            // A price of 0 marks the item as free. The returned count is then 0 and the IsFree
            // flag carries the answer.
            if (currentLevel.hintPrice == 0)
            {
                return new ConsumableLevelStatus(0, true);
            }

            var wallet = this.userWalletStore.Get();
            var amount = wallet.Currencies[CurrencyType.Energy].Amount;
            // Counts how many hints the balance can cover, rounded down. For example, 25 Energy
            // with a price of 10 gives floor(2.5) = 2.
            var availableHints = (int)Math.Floor((double)amount / (double)currentLevel.hintPrice);

            return new ConsumableLevelStatus(availableHints, false);
        }

        public ConsumableLevelStatus GetAvailableUndo(int rallaraYearLevel)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            if (currentLevel == null)
            {
                return new ConsumableLevelStatus(0, false);
            }

            if (currentLevel.undoPrice == 0)
            {
                return new ConsumableLevelStatus(0, true);
            }

            var wallet = this.userWalletStore.Get();
            var amount = wallet.Currencies[CurrencyType.Energy].Amount;
            // Same rounding as hints. For example, 9 Energy with an undo price of 5 gives 1.
            var availableUndo = (int)Math.Floor((double)amount / (double)currentLevel.undoPrice);

            return new ConsumableLevelStatus(availableUndo, false);
        }

        public int GetHintPrice(int rallaraYearLevel)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            // An unknown level reads as price 0, which does not tell it apart from a free item.
            return currentLevel != null ? currentLevel.hintPrice : 0;
        }

        public int GetUndoPrice(int rallaraYearLevel)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            return currentLevel != null ? currentLevel.undoPrice : 0;
        }

        public bool UseHint(int rallaraYearLevel)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            if (currentLevel == null)
            {
                return false;
            }

            // A free hint succeeds without touching the wallet. Otherwise exactly one hint price
            // is paid if at least one hint is affordable.
            var availableHints = this.GetAvailableHints(rallaraYearLevel);

            if (availableHints.IsFree)
            {
                return true;
            }

            if (availableHints.AmountAvailable > 0)
            {
                this.userWalletStore.Pay(CurrencyType.Energy, currentLevel.hintPrice);
                return true;
            }

            return false;
        }

        public bool UseUndo(int rallaraYearLevel)
        {
            var currentLevel = this.levelStore.GetLevels().FirstOrDefault(l => l.LevelId == rallaraYearLevel);

            if (currentLevel == null)
            {
                return false;
            }

            // Mirrors UseHint, but charges the undo price.
            var availableUndo = this.GetAvailableUndo(rallaraYearLevel);

            if (availableUndo.IsFree)
            {
                return true;
            }

            if (availableUndo.AmountAvailable > 0)
            {
                this.userWalletStore.Pay(CurrencyType.Energy, currentLevel.undoPrice);
                return true;
            }

            return false;
        }
    }
}
