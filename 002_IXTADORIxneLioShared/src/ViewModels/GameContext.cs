/*
 * Manages the one game being played between the board controller and the game screens. The
 * constructor subscribes to the board's events and resumes a saved game if one exists.
 * StartNewGame saves the game and then starts it on the board. Each change of side to move updates
 * the game, saves it and raises MoveMade. Any end of game, whether real or triggered through the
 * Fake methods, deletes the stored games, raises GameEnded and only then clears Game.
 */
using System;
using System.Collections.Generic;
using Chess;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// The game being played: it drives the board controller, turns its events into the
    /// interactions the game screens subscribe to, and keeps the game saved after each move so it
    /// can be resumed; an ended game is cleared.
    /// </summary>
    public class GameContext : IDebugGameContext
    {
        private readonly IBoardController boardController;
        private readonly IGameContextStore gameContextStore;
        private readonly IChessPieceColorProvider chessPieceColorProvider;

        /// <summary>
        /// Screens subscribe to these interactions through the read-only properties below, and only
        /// this class raises them.
        /// </summary>
        private readonly MvxInteraction<GameEndedEventArgs> gameEnded = new MvxInteraction<GameEndedEventArgs>();
        private readonly MvxInteraction moveMade = new MvxInteraction();
        private readonly MvxInteraction<IEnumerable<int>> capturedPiecesChanged = new MvxInteraction<IEnumerable<int>>();

        public GameContext(IBoardController boardController, IGameContextStore gameContextStore, IChessPieceColorProvider chessPieceColorProvider)
        {
            this.boardController = boardController;
            this.gameContextStore = gameContextStore;
            this.chessPieceColorProvider = chessPieceColorProvider;

            // The three ending events share one path and differ only in the result passed along.
            boardController.GameWon += (sender, e) => OnGameEnded(ChessGameResult.Win, e);
            boardController.GameLost += (sender, e) => OnGameEnded(ChessGameResult.Lose, e);
            boardController.GameDrawn += (sender, e) => OnGameEnded(ChessGameResult.Draw, e);
            // This handler is where the game is saved after each move.
            boardController.SideToMoveChanged += OnSideToMoveChanged;
            boardController.CapturedPiecesChanged += (sender, e) => capturedPiecesChanged.Raise(e.CapturedPieces);
            // The sender is replaced by this, so handlers receive the GameContext rather than the
            // board controller.
            boardController.PromotionMove += (sender, e) => PromotionMove?.Invoke(this, e);

            // A game saved before the app was closed is resumed.
            Game = gameContextStore.GetSavedGame();
            // A resumed game starts with the same difficulty value in months that StartNewGame
            // passes for a new game.
            if (Game != null)
                boardController.NewGame(Game.InnerGame, Game.Difficulty.TotalMonths);
        }

        public ChessGame Game { get; private set; }

        public event EventHandler<PromotionEventArgs> PromotionMove;

        public IMvxInteraction<GameEndedEventArgs> GameEnded { get { return gameEnded; } }

        public IMvxInteraction MoveMade { get { return moveMade; } }

        public IMvxInteraction<IEnumerable<int>> CapturedPiecesChanged { get { return capturedPiecesChanged; } }

        public void StartNewGame(RallaraAge difficulty, UserProfile playerProfile)
        {
            // The opponent's profile is derived from the chosen difficulty, and the piece colour
            // comes from the provider each time a game starts.
            Game = new ChessGame(difficulty, ChessPlayerProfile.Rallara(difficulty), ChessPlayerProfile.FromUserProfile(playerProfile),
                chessPieceColorProvider.GetChessPieceColor());
            // The game is saved before the board starts, so a game closed before its first move
            // can still be resumed.
            gameContextStore.SaveGame(Game);
            boardController.NewGame(Game.InnerGame, difficulty.TotalMonths);
        }

        public bool OfferDraw()
        {
            // Returns the board controller's answer to the draw offer.
            return boardController.AcceptDraw();
        }

        public void Resign()
        {
            boardController.UserResigns(ResignationSource.InGame);
        }

        public void UndoMove(bool saveInHistory)
        {
            boardController.UndoMove(saveInHistory);
        }

        public void StartHintSearch()
        {
            boardController.StartHintSearch();
        }

        public void DoPromotionMove(PromotionEventArgs promotionMove, ChessPieceType pieceType)
        {
            // The board controller takes the piece type as an int.
            boardController.DoPromotionMove(promotionMove.From, promotionMove.To, (int)pieceType);
        }

        public int GetCrowns()
        {
            // Game is null before a game starts and after one ends, so this needs a current game.
            return Game.GetCrowns();
        }

        public void UpdateColorsAndPieces()
        {
            boardController.DoUpdateColorsAndPieces();
        }

        public void FakeWin()
        {
            // The Fake methods run the same end path as a real result, so the stored games are
            // deleted and Game is cleared. They read Game.UndoMoveWasUsed and so need a current
            // game.
            OnGameEnded(ChessGameResult.Win, new GameOverEventArgs(GameTerminationReason.Checkmate, Game.UndoMoveWasUsed));
        }

        public void FakeLose()
        {
            OnGameEnded(ChessGameResult.Lose, new GameOverEventArgs(GameTerminationReason.Checkmate, Game.UndoMoveWasUsed));
        }

        public void FakeDraw()
        {
            OnGameEnded(ChessGameResult.Draw, new GameOverEventArgs(GameTerminationReason.Agreement, Game.UndoMoveWasUsed));
        }

        private void OnSideToMoveChanged(object sender, SideToMoveChangedEventArgs e)
        {
            // Side changes that arrive when there is no game, such as after it has ended, are
            // ignored.
            if (Game == null)
                return;
            // The game is updated, then saved, then MoveMade is raised, so listeners run after the
            // move has been stored.
            Game.OnMoveMade();
            gameContextStore.SaveGame(Game);
            moveMade.Raise();
        }

        /// <summary>
        /// The ended game is no longer saved, so it cannot be resumed.
        /// </summary>
        private void OnGameEnded(ChessGameResult result, GameOverEventArgs e)
        {
            // Stored games are deleted first. Game is still set while GameEnded is raised, so
            // handlers can read it, and it is cleared afterwards.
            gameContextStore.DeleteStoredGames();
            gameEnded.Raise(new GameEndedEventArgs(result, e.Reason, e.UndoMoveWasUsed));
            Game = null;
        }
    }
}
