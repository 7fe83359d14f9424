/*
 * Connects one chess game, the engine reached through Engine commands and an optional BoardView,
 * shared through a single lazily created instance. User moves and engine moves both go through
 * DoMove, which prepares the view's pieces and hands the move to the view, or applies it to the
 * game at once when no view is attached. MoveAnimationCompleted applies a move to the game, raises
 * the side-to-move and capture events, detects game end and starts the engine when the computer is
 * to move. Engine replies arrive through EngineMove and HintInfo. The ignore flags and the
 * position key let late replies be dropped. NewGame must run before AttachBoardView and
 * BoardViewIsReady, which read game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Chess;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views.Chessboard
{
	public class BoardController : IBoardController
	{
		private static BoardController instance;
		/// <summary>
		/// Creates the instance on first access; the private constructor leaves this as the only
		/// way to get one.
		/// </summary>
		public static BoardController Instance { get
			{
				instance = instance ?? new BoardController ();
				return instance;
			}
		}

		public TimedGame game;
		/// <summary>
		/// Starts true so hint output is not drawn until StartHintSearch clears it; DoMove and
		/// AbortSearch set it again.
		/// </summary>
		private bool ignoreEngineHintOutput = true;

		private BoardView boardView;
		/// <summary>
		/// Sent to the engine as its Age option, and also picks the book depth (level / 12),
		/// enables resigning and draw acceptance above 120 and skips the move delay above 144.
		/// </summary>
		private int level;
		private List<HintMove> hintInfo;
		private bool hintSearchInProgress;
		/// <summary>
		/// Counts consecutive engine moves scored below -1792; the engine resigns when it reaches
		/// 5.
		/// </summary>
		private int resignCounter;
		/// <summary>
		/// Counts consecutive drawish or losing engine scores; AcceptDraw accepts once it is 5 or
		/// more.
		/// </summary>
		private int drawCounter;

		public event EventHandler<GameOverEventArgs> GameWon = (o, e) => { };
		public event EventHandler<GameOverEventArgs> GameLost = (o, e) => { };
		public event EventHandler<GameOverEventArgs> GameDrawn = (o, e) => { };
		public event EventHandler<SideToMoveChangedEventArgs> SideToMoveChanged = (o, i) => { };
		public event EventHandler<CapturedPieceCountsChangedEventArgs> CapturedPiecesChanged = (o, e) => { };
		public event EventHandler<BarometerValueChangedEventArgs> BarometerValueChanged = (o, e) =>
			{
				Console.WriteLine ("barometer value: {0}", e.Value);
			};
		public event EventHandler<PromotionEventArgs> PromotionMove = (o, e) => { };

		/// <summary>
		/// Set by AbortSearch and cleared by StartThinking; while set, EngineMove drops incoming
		/// moves.
		/// </summary>
		private bool ignoreBestMove;
		/// <summary>
		/// Makes BoardViewIsReady set up the board once per NewGame or attach.
		/// </summary>
		private bool finishedInitializing;

		private BoardController ()
		{
			Engine.BoardViewController = this;
		}

		public Action PlayManaSound { get; set; }
		public Action AnimateHintBadge { get; set; }
		public Action AnimateUndoBadge { get; set; }
		public Action<bool> UpdateColorsAndPieces { get; set; }

		public void DoUpdateColorsAndPieces() {
			UpdateColorsAndPieces?.Invoke(true);
		}

		/// <summary>
		/// Setting null clears the green squares. While hint output is ignored, a list is stored
		/// but not drawn. Without a view, any search is aborted.
		/// </summary>
		public List<HintMove> HintInfo
		{
			private get
			{
				return hintInfo;
			} set
			{
				hintInfo = value;
				if (boardView == null) {
					AbortSearch ();
					return;
				}

				var view = boardView;
				if (value == null) {
					view.GreenSquares = null;
				} else {
					if (ignoreEngineHintOutput)
						return;

					var bestScore = hintInfo.First ().Score;
					// Keeps moves within 60 of the best score, or only ties when the best exceeds
					// 20000. Example: scores 35, 10 and -30 keep 35 and 10, because 35 - (-30) =
					// 65 exceeds 60.
					var margin = bestScore > 20000 ? 0 : 60;
					view.GreenSquares = hintInfo.Where (x => bestScore - x.Score <= margin)
						.Select (x => Move.From (x.Move)).Distinct ().ToList ();
				}

				// Posting to the application's synchronization context runs the redraw on the main
				// thread, whichever thread set the value.
				Application.SynchronizationContext.Post((_) => { view.Invalidate (); }, null);
			}
		}

		public void NewGame (TimedGame g, int level)
		{
			game = g;
			this.level = level;
			Engine.SendCommand ("stop");
			Engine.SendCommand ("setoption name Age value " + level);
			Engine.SendCommand ("ucinewgame");
			// Forces the next BoardViewIsReady to rebuild the board and decide who moves.
			finishedInitializing = false;
		}

		public void AttachBoardView (BoardView bv)
		{
			boardView = bv;
			// Pushes the current state to listeners so a freshly attached view starts in sync;
			// HintInfo = null then clears stale green squares.
			SideToMoveChanged (this, new SideToMoveChangedEventArgs (game.SideToMove (), MoveType.None));
			CapturedPiecesChanged (this, new CapturedPieceCountsChangedEventArgs (game.CapturedPieces, game.LastMoveCapturedPiece ()));
			HintInfo = null;
		}

		public void UpdateLayout () {
			boardView.Invalidate ();
		}

		public void DetachBoardView ()
		{
			boardView?.Clear ();
			boardView = null;
			// A later attach then sets the board up again; DoMove and HintInfo already tolerate a
			// null view.
			finishedInitializing = false;
		}

		public void BoardViewIsReady ()
		{
			if (!finishedInitializing) {
				SetupBoard ();
				// When the computer is to move, the engine starts unless the game is over;
				// otherwise the human sees the last move arrow (0 means no move yet) and any
				// checks.
				if (game.ComputerColor == game.SideToMove ()) {
					if (!game.Board.IsTerminal ()) {
						StartThinking ();
					}
				} else {
					int lastMove = game.LastMove ();
					if (lastMove != 0) {
						boardView.DrawArrow (Move.From (lastMove), Move.To (lastMove));
					}
					boardView.ShowCheckingPieces (game.Board.Checkers, game.Board.KingSquare (game.SideToMove ()));
				}
				UpdateColorsAndPieces = boardView.UpdateColorsAndPieces;
				finishedInitializing = true;
			}
		}

		public void SetupBoard ()
		{
			boardView.Clear ();
			// Rotates the board when the computer plays White.
			boardView.IsRotated = (game.ComputerColor == Constants.White);
			foreach (int square in game.Board.OccupiedSquares ())
				boardView.PutPiece (game.PieceOn (square), square);
		}

		public void DoMove (int move, int? score = null)
		{
			// Illegal moves are logged and the dragged piece is returned; nothing else changes.
			if (!game.IsLegalMove (move)) {
				Log.LogException (new Exception ("Illegal move in BoardController.DoMove"));
				boardView?.CancelDraggedPiece ();
				return;
			}

			// Any hint being shown or searched is stale once a move is made.
			ignoreEngineHintOutput = true;
			if (hintSearchInProgress)
				AbortSearch ();
			if (boardView == null) {
				game.DoMove (move, score);
				return;
			}

			HintInfo = null;

			int from = Move.From (move);
			int to = Move.To (move);
			var side = game.SideToMove ();
			// Removes a captured piece before animating; en passant lands on an empty square and
			// is handled below.
			if (game.PieceOn (to) != Constants.EmptySquare)
				boardView.RemovePiece (to);

			bool whiteToMove = (side == Constants.White);
			// The rook is moved without animation data; the king move itself is passed on last.
			if (Move.IsShortCastle(move)) {
				boardView.DoMove (whiteToMove ? Move.Make (Constants.H1, Constants.F1) : Move.Make (Constants.H8, Constants.F8), null, false);
			} else if (Move.IsLongCastle(move)) {
				boardView.DoMove (whiteToMove ? Move.Make (Constants.A1, Constants.D1) : Move.Make (Constants.A8, Constants.D8), null, false);
			}

			if (Move.IsEP (move)) {
				// The captured pawn stands on the mover's starting rank and the en passant file;
				// e.g. e5xd6 removes the pawn on d5.
				var rankA = ChessSquare.Rank (from);
				var fileB = ChessSquare.File (game.Board.EPSquare);
				var square = ChessSquare.Make (fileB, rankA);
				boardView.RemovePiece (square);
			}

			if (Move.IsPromotion (move)) {
				// Swaps the pawn for the promoted piece on the origin square, so the piece that
				// moves is already promoted.
				boardView.RemovePiece (from);
				boardView.PutPiece (Piece.Make (side, Move.Promotion (move)), from);
			}

			boardView.DoMove (move, score);
		}

		public void PickPromotionMove (int move)
		{
			// Lets a listener choose the piece; the choice comes back through DoPromotionMove.
			PromotionMove (this, new PromotionEventArgs (Move.From (move), Move.To (move)));
		}

		public void DoPromotionMove (int from, int to, int promotion)
		{
			DoMove (Move.MakePromotion (from, to, promotion));
		}

		public void MoveAnimationCompleted (int move, int? score)
		{
			game.DoMove (move, score);
			SideToMoveChanged (this, new SideToMoveChangedEventArgs (game.SideToMove (),
				game.LastMoveWasCapture () ? MoveType.Capture : MoveType.Move));
			// An arrow and check highlight are drawn only when the human is now to move, i.e.
			// after a computer move.
			if (game.SideToMove () != game.ComputerColor && boardView != null) {
				boardView.DrawArrow (Move.From (game.LastMove ()), Move.To (game.LastMove ()));
				boardView.ShowCheckingPieces (game.Board.Checkers, game.Board.KingSquare (game.SideToMove ()));
			}
			if (game.LastMoveWasCapture ()) {
				CapturedPiecesChanged (this, new CapturedPieceCountsChangedEventArgs (game.CapturedPieces, game.LastMoveCapturedPiece ()));
			}

			if (game.Board.IsTerminal ()) {
				if (game.Board.IsCheckmate ()) {
					// The side to move is the mated one; if that is the computer, the user has
					// won.
					game.Result = game.SideToMove () == Constants.White ? "0-1" : "1-0";
					if (game.SideToMove () == game.ComputerColor) {
						GameWon (this, new GameOverEventArgs (GameTerminationReason.Checkmate, game.UndoMoveWasUsed));
					} else {
						GameLost (this, new GameOverEventArgs (GameTerminationReason.Checkmate, game.UndoMoveWasUsed));
					}
				} else {
					game.Result = "1/2-1/2";
					// Draw reasons are tested in this order; the result is set to a draw even if
					// none of them matches.
					if (game.Board.IsMaterialDraw ()) {
						GameDrawn (this, new GameOverEventArgs (GameTerminationReason.MaterialDraw, game.UndoMoveWasUsed));
					} else if (game.Board.IsStalemate ()) {
						GameDrawn (this, new GameOverEventArgs (GameTerminationReason.Stalemate, game.UndoMoveWasUsed));
					} else if (game.Board.IsRepetitionDraw()) {
						GameDrawn (this, new GameOverEventArgs (GameTerminationReason.Repetition, game.UndoMoveWasUsed));
					} else if (game.Board.IsRule50Draw ()) {
						GameDrawn (this, new GameOverEventArgs (GameTerminationReason.Move50, game.UndoMoveWasUsed));
					}
				}
			} else if (game.SideToMove () == game.ComputerColor) {
				StartThinking ();
			}
		}
	    void StartThinking ()
		{
			ignoreBestMove = false;
			// A book move skips the engine but still goes through EngineMove, so it gets the same
			// delay and key check.
			int bookMove = OpeningLibrary.FindBookMove (game, (level / 12));
			if (bookMove != 0) {
				EngineMove (bookMove, 0, game.Board.ShortKey ());
			} else {
				Engine.SendCommand (game.ToUCI ());
				// The position key travels with the search so EngineMove can reject a reply for a
				// position that has since changed.
				Engine.SendCommand ("go gamenodes 100000000 nodeinc 1000000 key " + game.Board.ShortKey ());
				Engine.CommitCommands ();
			}
		}

		public void StartHintSearch ()
		{
			// Repeat requests while a search runs are ignored; the flag is cleared by the book
			// path or by AbortSearch.
			if (hintSearchInProgress)
				return;

			ignoreEngineHintOutput = false;
			hintSearchInProgress = true;

			game.HintCount ++;

			PlayManaSound?.Invoke();
			AnimateHintBadge?.Invoke();

			if (game.Board.SideToMove != game.ComputerColor) {
				List<int> bookMoves = OpeningLibrary.BookMoves (game, 0.04f);
				if (bookMoves.Count > 0) {
					// Book hints all get score 0, so every book move passes the margin filter.
					HintInfo = bookMoves.Select (x => new HintMove (x, 0, 1, game.Board.ShortKey ())).ToList ();
					hintSearchInProgress = false;
				} else {
					Engine.ClearHintMoves ();
					Engine.SendCommand (game.ToUCI ());
					Engine.SendCommand ("go hint key " + game.Board.ShortKey ());
					Engine.CommitCommands ();
				}
			}
		}
		private void AbortSearch ()
		{
			// Setting both ignore flags before stop makes any late best move or hint output be
			// dropped.
			ignoreBestMove = true;
			ignoreEngineHintOutput = true;
			hintSearchInProgress = false;
			Engine.SendCommand ("stop");
			Engine.CommitCommands ();
		}

		static Random random = new Random ();
		public void EngineMove (int move, int score, int key)
		{
			// Captured by performMove so that the timer callback can dispose its own timer.
			Timer timer = null;
			Console.WriteLine ("Received move {0} with score {1}", Move.ToUCI (move), score);

			Action performMove = () => {
				timer?.Dispose();
				if (ignoreBestMove) {
					Console.WriteLine ("ignoring engine move {0} because the search was aborted.", Move.ToUCI (move));
					return;
				}

				if (key != game.Board.ShortKey ()) {
					Console.WriteLine ("ignoring engine move {0} because keys didn't match.", Move.ToUCI (move));
					return;
				}

				// Engine resign logic
				if (level <= 120) {
					resignCounter = drawCounter = 0;
				} else {
					// Above level 120, resignCounter counts scores below -1792 in a row.
					// drawCounter counts in a row scores below -512 or a score of exactly 0 from
					// ply 60 on with Rule50Counter at least 12.
					resignCounter = score < -1792 ? resignCounter + 1 : 0;
					drawCounter = (score == 0 && game.Board.Rule50Counter >= 12 && game.CurrentPly >= 60) ||
						score < -512 ? drawCounter + 1 : 0;
				}
				BarometerValueChanged (this, new BarometerValueChangedEventArgs (score));
				if (Move.IsShortCastle (move)) {
					// Recodes a castling move's destination to file index 6 (short) or 2 (long) on
					// the same rank, the same way AdjustCastling does.
					move = Move.MakeCastle (Move.From (move), ChessSquare.Make (6, ChessSquare.Rank (Move.To (move))));
				}
				if (Move.IsLongCastle (move)) {
					move = Move.MakeCastle (Move.From (move), ChessSquare.Make (2, ChessSquare.Rank (Move.To (move))));
				}

				// On the fifth consecutive losing score the move is not played and the user is
				// awarded the win.
				if (resignCounter < 5) {
					Application.SynchronizationContext.Post((_) => { DoMove(move, score); }, null);
				} else {
					// Engine resigns
					Application.SynchronizationContext.Post((_) => {
						Console.WriteLine("resigns");
						game.Result = game.ComputerColor == Constants.White ? "0-1" : "1-0";
						GameWon(this, new GameOverEventArgs(GameTerminationReason.Resignation, game.UndoMoveWasUsed));
					}, null);
				}
			};

			var timeElapsed = game.TimeConsumedOnCurrentMove ();
			// Otherwise the move waits until 1000 to 1999 ms after the turn began; e.g. 300 ms
			// elapsed and a draw of 1500 gives a 1200 ms timer.
			if (level > 144 || timeElapsed >= 1000) {
				performMove ();
			} else {
				timer = new Timer((_) => { performMove (); }, null, TimeSpan.FromMilliseconds (random.Next (1000, 2000) - timeElapsed), TimeSpan.FromMilliseconds(-1));
			}
		}

		public void SquareTouched (int square)
		{
			// Reacts only while the game runs, on the user's turn and to one of the user's pieces.
			if (game.IsStillRunning() && game.SideToMove() != game.ComputerColor &&
					game.PieceOn (square) != Constants.EmptySquare &&
					Piece.Color (game.PieceOn (square)) != game.ComputerColor) {
				var moveDests = game.Board.LegalMovesFrom (square);
				if (moveDests.Any())
					boardView.MovesFromSelectedSquare = moveDests;
				else
					boardView.SetImmovablePieceSquare (square);
			}
		}

		public bool AcceptDraw ()
		{
			// Only above level 120 can drawCounter grow, so lower levels always decline.
			if (drawCounter >= 5) {
				Console.WriteLine ("Draw offer accepted");
				game.Result = "1/2-1/2";
				GameDrawn (this, new GameOverEventArgs (GameTerminationReason.Agreement, game.UndoMoveWasUsed));
				return true;
			}

			Console.WriteLine ("Draw offer declined");
			return false;
		}

		public void UserResigns (ResignationSource source)
		{
			AbortSearch ();
			// The result favours the computer: "1-0" when the computer plays White.
			game.Result = game.ComputerColor == Constants.White ? "1-0" : "0-1";
			GameLost (this, new GameOverEventArgs (GameTerminationReason.Resignation, game.UndoMoveWasUsed, source));
		}

		public void UndoMove (bool saveInHistory)
		{
			AbortSearch ();
			// Steps back at least one ply, and keeps going while the computer is to move, so the
			// user always gets the turn back.
			do {
				game.StepBackward ();
			} while (game.SideToMove () == game.ComputerColor);

			// UndoMoveWasUsed is reported in every game-over event; UndoCount grows on every undo.
			if (saveInHistory)
				game.UndoMoveWasUsed = true;
			game.UndoCount ++;

			if (boardView != null) {
				HintInfo = null;
				SetupBoard ();
			}
			SideToMoveChanged (this, new SideToMoveChangedEventArgs (game.SideToMove (),
				game.LastMoveWasCapture () ? MoveType.Capture : MoveType.Move));
			PlayManaSound?.Invoke ();

			if (AnimateUndoBadge != null && !saveInHistory)
				AnimateUndoBadge();
			
			CapturedPiecesChanged (this, new CapturedPieceCountsChangedEventArgs (game.CapturedPieces, game.LastMoveCapturedPiece ()));
		}

		public bool HintIsActive ()
		{
			return !ignoreEngineHintOutput && HintInfo != null && HintInfo.Count > 0;
		}

		/// <summary>
		/// Returns null when no hint is active, otherwise the distinct hinted moves from this
		/// square that pass the same score margin as the HintInfo setter.
		/// </summary>
		public IEnumerable<int> HintMovesFromSquare (int square)
		{
			if (!HintIsActive())
				return null;

			var bestScore = HintInfo.First().Score;
			var margin = bestScore > 20000 ? 0 : 60;

			return HintInfo.Where(x => bestScore - x.Score <= margin).Where (x => Move.From(x.Move) == square).Select(x => x.Move).Select(AdjustCastling).Distinct();
		}

		/// <summary>
		/// Keeps hinted castling moves in the same form as those EngineMove plays.
		/// </summary>
		private static int AdjustCastling (int move) {
			if (Move.IsShortCastle(move)) {
				return Move.MakeCastle (Move.From (move), ChessSquare.Make (6, ChessSquare.Rank (Move.To (move))));
			}
			if (Move.IsLongCastle(move)) {
				return Move.MakeCastle (Move.From (move), ChessSquare.Make (2, ChessSquare.Rank (Move.To (move))));
			}
			return move;
		}

		public class BarometerValueChangedEventArgs : System.EventArgs
		{
			public BarometerValueChangedEventArgs (int value) {
				Value = value;
			}

			public int Value { get; private set; }
		}
	}
}
