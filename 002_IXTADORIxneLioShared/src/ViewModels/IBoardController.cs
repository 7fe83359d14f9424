/*
 * Drives a chess board through events and commands. It raises events for win, loss, draw, side to
 * move, captured pieces and promotion. Its commands cover draws, resignation, undo, new games,
 * hints, promotion moves and color updates.
 */
using System;
using Chess;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;


    public interface IBoardController
    {
        event EventHandler<GameOverEventArgs> GameWon;
        event EventHandler<GameOverEventArgs> GameLost;
        event EventHandler<GameOverEventArgs> GameDrawn;
        event EventHandler<SideToMoveChangedEventArgs> SideToMoveChanged;
        event EventHandler<CapturedPieceCountsChangedEventArgs> CapturedPiecesChanged;

        bool AcceptDraw();
        void UserResigns(ResignationSource source);
        void UndoMove(bool saveInHistory);

        /// <summary>
        /// Starts a game from a TimedGame and an int level.
        /// </summary>
        void NewGame(TimedGame g, int level);
        void StartHintSearch();

        event EventHandler<PromotionEventArgs> PromotionMove;
        /// <summary>
        /// Takes plain int values for from, to and promotion. IGameContext.DoPromotionMove instead
        /// takes PromotionEventArgs and a ChessPieceType.
        /// </summary>
        void DoPromotionMove(int from, int to, int promotion);

        void DoUpdateColorsAndPieces();
    }
}
