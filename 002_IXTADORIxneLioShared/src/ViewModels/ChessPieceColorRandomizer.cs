/*
 * Picks White or Black at random for each call, serving as an IChessPieceColorProvider.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ChessPieceColorRandomizer : IChessPieceColorProvider
    {
        private readonly Random random = new Random();

        public ChessPieceColor GetChessPieceColor()
        {
            // Next(2) yields only 0 or 1, so each color has even odds.
            if (random.Next(2) == 0)
            {
                return ChessPieceColor.White;
            }
            else
            {
                return ChessPieceColor.Black;
            }
        }
    }
}
