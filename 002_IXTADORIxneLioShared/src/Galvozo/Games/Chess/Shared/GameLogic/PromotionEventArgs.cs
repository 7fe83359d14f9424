/*
 * Event data for a pawn promotion that holds the from and to integers given to the constructor.
 * Both are read-only afterwards.
 */
using System;
using System.Linq;

namespace Galvozo.Games.Chess.Shared.GameLogic
{
    public class PromotionEventArgs : EventArgs
    {
        private int from;
        private int to;

        public PromotionEventArgs(int f, int t)
        {
            this.from = f;
            this.to = t;
        }

        public int From { get { return from; } }

        public int To { get { return to; } }
    }
}
