/*
 * Event data that reports, as an integer, the side now to move and the move type. Both are set
 * once in the constructor.
 */
using System;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.GameLogic
{
    public class SideToMoveChangedEventArgs : EventArgs
    {
        private MoveType moveType;
        private int sideToMove;

        public SideToMoveChangedEventArgs(int stm, MoveType mt)
        {
            moveType = mt;
            sideToMove = stm;
        }

        public MoveType MoveType { get { return moveType; } }

        public int SideToMove { get { return sideToMove; } }
    }
}
