using System;
using System.Collections.Generic;
using Chess;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	#region Event Args

	/// <summary>
	/// Event information for game over
	/// </summary>
	public class GameOverEventArgs : EventArgs
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="r"></param>
		/// <param name="undoUsed"></param>
		public GameOverEventArgs(GameTerminationReason r, bool undoUsed)
		{
			Reason = r;
			UndoMoveWasUsed = undoUsed;
		}

		public GameOverEventArgs(GameTerminationReason r, bool undoUsed, ResignationSource source) : this(r, undoUsed)
		{
			Source = source;
		}

		public GameTerminationReason Reason { get; private set; }
		public bool UndoMoveWasUsed { get; private set; }
		public ResignationSource Source { get; private set; }
	}

	/// <summary>
	/// Event information for a pending promotion
	/// </summary>
	public class PromotionEventArgs : EventArgs
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="f">from square</param>
		/// <param name="t">to square</param>
		public PromotionEventArgs(int f, int t)
		{
			From = f;
			To = t;
		}

		public int From { get; private set; }
		public int To { get; private set; }
	}

	/// <summary>
	/// Event information for side change
	/// </summary>
	public class SideToMoveChangedEventArgs : EventArgs
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="stm">side to move</param>
		/// <param name="mt">move type</param>
		public SideToMoveChangedEventArgs(Int32 stm, MoveType mt)
		{
			SideToMove = stm;
			MoveType = mt;
		}

		public int SideToMove { get; private set; }
		public MoveType MoveType { get; private set; }
	}

	/// <summary>
	/// Event information for change of the captured piece counters
	/// </summary>
	public class CapturedPieceCountsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="captured">list with the counters for all types of pieces</param>
		/// <param name="lastCap">last captured piece type</param>
		public CapturedPieceCountsChangedEventArgs(List<int> captured, int lastCap)
		{
			CapturedPieces = new List<int>(captured);
			LastCapturedPiece = lastCap;
		}

		public List<int> CapturedPieces { get; private set; }
		public int LastCapturedPiece { get; private set; }
	}
	#endregion
}
