/*
 * Tests GameContext as it drives a board through IBoardController: starting and saving a game,
 * resuming it from storage, ending it on a win or a resignation, and relaying promotions and
 * captures. The last test round-trips the result screen's parameters through their string form.
 * RecordingBoardController stores what NewGame and DoPromotionMove receive, and its helper methods
 * raise the same events a real board would, which GameContext subscribes to. xUnit builds the
 * class anew for each test, so keyValueStore is shared only within one test. There it links the
 * context with any second GameContextStore or GameContext built over it.
 */
using System;
using System.Collections.Generic;
using Chess;
using Cirrious.CrossCore.Core;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The board as the game context sees it: records what it is asked and raises its events on demand.
    /// </summary>
    public class RecordingBoardController : IBoardController
    {
        /// <summary>
        /// The helpers below invoke these events without null checks, so they throw if GameContext
        /// has not subscribed.
        /// </summary>
        public event EventHandler<GameOverEventArgs> GameWon;
        public event EventHandler<GameOverEventArgs> GameLost;
        public event EventHandler<GameOverEventArgs> GameDrawn;
        public event EventHandler<SideToMoveChangedEventArgs> SideToMoveChanged;
        public event EventHandler<CapturedPieceCountsChangedEventArgs> CapturedPiecesChanged;
        public event EventHandler<PromotionEventArgs> PromotionMove;

        /// <summary>
        /// Arguments of the most recent NewGame call.
        /// </summary>
        public TimedGame Game;
        public int Level;
        /// <summary>
        /// Formatted as from-to=promotion, e.g. 52-60=5.
        /// </summary>
        public string Promotion;

        public bool AcceptDraw() { return false; }
        /// <summary>
        /// A resignation arrives as GameLost carrying the Resignation reason and the given source.
        /// </summary>
        public void UserResigns(ResignationSource source) { GameLost(this, new GameOverEventArgs(GameTerminationReason.Resignation, false, source)); }
        public void UndoMove(bool saveInHistory) { }
        public void NewGame(TimedGame g, int level) { Game = g; Level = level; }
        public void StartHintSearch() { }
        public void DoPromotionMove(int from, int to, int promotion) { Promotion = from + "-" + to + "=" + promotion; }
        public void DoUpdateColorsAndPieces() { }

        /// <summary>
        /// Reports a non-capture move and a change of side to move.
        /// </summary>
        public void MoveMade() { SideToMoveChanged(this, new SideToMoveChangedEventArgs(1, MoveType.NonCapture)); }
        /// <summary>
        /// The first piece is also passed as a separate argument, so an empty list throws.
        /// </summary>
        public void Captured(List<int> pieces) { CapturedPiecesChanged(this, new CapturedPieceCountsChangedEventArgs(pieces, pieces[0])); }
        public void Won() { GameWon(this, new GameOverEventArgs(GameTerminationReason.Checkmate, true)); }
        /// <summary>
        /// Asks for a promotion from square 52 to 60.
        /// </summary>
        public void Promote() { PromotionMove(this, new PromotionEventArgs(52, 60)); }
    }

    public class GameContextTests
    {
        private readonly MemoryKeyValueStore keyValueStore = new MemoryKeyValueStore();
        private readonly RecordingBoardController board = new RecordingBoardController();
        private readonly GameContext context;

        public GameContextTests()
        {
            SharedApp.Start();
            // SharedApp.Start runs first, so the context is built on a fresh container.
            context = new GameContext(board, new GameContextStore(keyValueStore), new ChessPieceColorRandomizer());
        }

        [Fact]
        public void NewGameIsPlayedOnTheBoardAndSavedAfterEachMove()
        {
            var moves = 0;
            context.MoveMade.Requested += (s, e) => moves++;

            // Eight years is 96 months, which reaches the board as its level.
            context.StartNewGame(RallaraAge.FromYears(8), null);
            board.MoveMade();

            // The board plays the same TimedGame that the context wraps.
            Assert.Same(context.Game.InnerGame, board.Game);
            Assert.Equal(96, board.Level);
            Assert.Equal(1, moves);
            // A separate store over the same key-value store finds the save, so the save is in
            // storage and not only in the context.
            Assert.NotNull(new GameContextStore(keyValueStore).GetSavedGame());
        }

        [Fact]
        public void SavedGameIsResumedByTheNextContext()
        {
            context.StartNewGame(RallaraAge.FromYears(8), null);

            // No game is started here, so any Game must come from the save left by the first
            // context.
            var resumed = new GameContext(board, new GameContextStore(keyValueStore), new ChessPieceColorRandomizer());

            Assert.NotNull(resumed.Game);
            Assert.Equal(96, resumed.Game.Difficulty.TotalMonths);
        }

        [Fact]
        public void EndedGameIsReportedAndNoLongerResumable()
        {
            GameEndedEventArgs ended = null;
            context.GameEnded.Requested += (s, e) => ended = e.Value;
            context.StartNewGame(RallaraAge.FromYears(8), null);

            // The board reports a checkmate win.
            board.Won();

            Assert.Equal(ChessGameResult.Win, ended.Result);
            Assert.True(ended.UndoMoveWasUsed);
            // After the game ends, the context drops it and the save is removed.
            Assert.Null(context.Game);
            Assert.Null(new GameContextStore(keyValueStore).GetSavedGame());
        }

        [Fact]
        public void ResignationEndsTheGameAsALoss()
        {
            GameEndedEventArgs ended = null;
            context.GameEnded.Requested += (s, e) => ended = e.Value;
            context.StartNewGame(RallaraAge.FromYears(8), null);

            // The Resignation reason asserted below comes from the board's UserResigns.
            context.Resign();

            Assert.Equal(ChessGameResult.Lose, ended.Result);
            Assert.Equal(GameTerminationReason.Resignation, ended.Reason);
        }

        [Fact]
        public void PromotionAndCapturesAreRelayed()
        {
            PromotionEventArgs promotion = null;
            IEnumerable<int> captured = null;
            context.PromotionMove += (s, e) => promotion = e;
            context.CapturedPiecesChanged.Requested += (s, e) => captured = e.Value;
            context.StartNewGame(RallaraAge.FromYears(8), null);

            board.Promote();
            // Queen reaches the board as promotion value 5, giving 52-60=5.
            context.DoPromotionMove(promotion, ChessPieceType.Queen);
            // The captured list is expected to pass through unchanged.
            board.Captured(new List<int> { 2, 9 });

            Assert.Equal("52-60=5", board.Promotion);
            Assert.Equal(new[] { 2, 9 }, captured);
        }

        [Fact]
        public void TheResultScreensSavedStateKeepsThePointsText()
        {
            var outcome = GameOutcome.FromResultWithPointsPending(RallaraAge.FromYears(8), ChessGameResult.Lose);
            var converter = new GameViewModelParametersViewStateConverter();

            // The parameters go through the converter's string form and back, as the view state
            // would be saved and restored.
            var restored = (GameResultViewModelParameters)converter.ConvertFromString(converter.ConvertToString(new GameResultViewModelParameters(ChessGameResult.Lose, outcome)));

            // Compared by text, since the points content is a different object after the round
            // trip.
            Assert.Equal(outcome.PointsContent.ToString(), restored.GameOutcome.PointsContent.ToString());
        }
    }
}
