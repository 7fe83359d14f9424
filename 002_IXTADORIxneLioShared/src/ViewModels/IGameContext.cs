/*
 * Wraps a ChessGame for view models. StartNewGame takes a RallaraAge difficulty and a player
 * profile. Game end, moves and captured-piece changes are published as MvvmCross interactions,
 * while promotion uses a plain event.
 */
using Cirrious.MvvmCross.ViewModels;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;
    using System.Collections.Generic;

    using Cirrious.MvvmCross.ViewModels;

    public interface IGameContext
    {
        ChessGame Game { get; }
        void StartNewGame(RallaraAge difficulty, UserProfile playerProfile);

        event EventHandler<PromotionEventArgs> PromotionMove;
        /// <summary>
        /// Exposed as IMvxInteraction rather than events, so views subscribe to Requested on each
        /// interaction.
        /// </summary>
        IMvxInteraction<GameEndedEventArgs> GameEnded { get; }
        IMvxInteraction MoveMade { get; }
        IMvxInteraction<IEnumerable<int>> CapturedPiecesChanged { get; }

        bool OfferDraw();

        void Resign();

        void UndoMove(bool saveInHistory);

        void StartHintSearch();
        
        /// <summary>
        /// Completes a promotion by pairing the PromotionEventArgs from PromotionMove with the
        /// chosen ChessPieceType.
        /// </summary>
        void DoPromotionMove(PromotionEventArgs promotionMove, ChessPieceType pieceType);

        int GetCrowns();

        void UpdateColorsAndPieces();
    }
}
