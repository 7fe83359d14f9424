/*
 * Keeps a chess game as a linear history: moveList and undoList hold each move and its UndoInfo,
 * and CurrentPly is a cursor into them that says how many moves are applied to Board. DoMove adds
 * a move at the cursor and discards any moves after it, while StepBackward and StepForward undo or
 * replay stored moves through Board using the same UndoInfo objects. CapturedPieces and
 * EvaluationList are kept alongside the history. The game can be exported as a UCI position
 * command, SAN movetext, PGN, or a line-based save string that FromSaveString reads back by
 * replaying every move and then moving the cursor to the saved ply. Crowns grades a finished game
 * from the median change in the recorded evaluations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Chess
{
    public class Game
    {
        protected const string StartFEN = "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1";
        /// <summary>
        /// Same position as StartFEN but with black to move; FromSaveString restarts from it when
        /// the save string contains the marker line.
        /// </summary>
        protected const string BlackStartFEN = "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR b KQkq - 0 1";
        /// <summary>
        /// The position the game began from; ToUCI and ToSAN replay from it, and BlackPlayedFirst
        /// compares it with StartFEN.
        /// </summary>
        private readonly string startFEN;
        /// <summary>
        /// True when no stored moves lie beyond CurrentPly; when false, DoMove must first discard
        /// the moves after the cursor.
        /// </summary>
        private bool atEnd;
        private static readonly Random random = new Random();

        public Board Board { get; private set; }
        /// <summary>
        /// Number of moves from moveList currently applied to Board, which is also the index of the
        /// next move StepForward would replay.
        /// </summary>
        public int CurrentPly { get; private set; }
        public bool UndoMoveWasUsed { get; set; }
        public bool MeterWasUsed { get; set; }
        public int UndoCount { get; set; }
        public int HintCount { get; set; }
        public string Event { get; set; }
        public string Site { get; set; }
        public string Date { get; set; }
        public string Round { get; set; }
        public string White { get; set; }
        public string Black { get; set; }
        public string Result { get; set; }
        public int ComputerColor { get; set; }
        /// <summary>
        /// Pieces taken by the applied moves only; DoMove, StepForward and StepBackward add or
        /// remove entries as the cursor moves.
        /// </summary>
        public List<int> CapturedPieces { get; private set; }
        /// <summary>
        /// One entry per DoMove call, null when no score was given.
        /// </summary>
        public List<int?> EvaluationList { get; set; }
        /// <summary>
        /// Parallel to undoList: index i holds move i and the UndoInfo that Board.DoMove filled for
        /// it.
        /// </summary>
        private List<int> moveList = new List<int>();
        private List<UndoInfo> undoList = new List<UndoInfo>();

        /// <summary>
        /// Removes the two most recent evaluations; with fewer than two entries the list is left
        /// unchanged.
        /// </summary>
        public void UndoEvaluation()
        {
            if (EvaluationList.Count >= 2)
            {
                EvaluationList.RemoveRange(EvaluationList.Count - 2, 2);
            }
        }

        /// <summary>
        /// New game with position other than default StartFEN constant, either given as FEN string or Board parameter
        /// </summary>
        /// <param name="fen"></param>
        public Game(string fen)
        {
            startFEN = fen;
            CurrentPly = 0;
            this.Board = new Board();
            this.Board.FromFEN(startFEN);
            // A fresh game has no stored moves, so the cursor is already at the end.
            atEnd = true;

            UndoMoveWasUsed = false;
            MeterWasUsed = false;

            UndoCount = HintCount = 0;
            Event = "?";
            Site = "?";
            var date = DateTime.Now;
            // Builds a year.month.day string with month and day padded to two digits, so month 3
            // and day 7 become 03 and 07.
            Date = String.Format("{0}.{1}.{2}", date.Year, date.Month.ToString().PadLeft(2,'0'), date.Day.ToString().PadLeft(2, '0'));
            Round = "?";
            White = "?";
            Black = "?";
            // An asterisk marks a game still in progress; IsStillRunning tests for it.
            Result = "*";
            CapturedPieces = new List<int>();
            // None until set by the caller; Crowns uses this to decide which side the result
            // favours.
            ComputerColor = PieceColor.None;

            EvaluationList = new List<int?>();
        }

        /// <summary>
        /// New game with StartFEN as position
        /// </summary>
        public Game() : this(StartFEN)
        {

        }

        public int PieceOn(int square)
        {
            return Board[square];
        }

        public int SideToMove()
        {
            return Board.SideToMove;
        }

        /// <summary>
        /// Maps a score to a value from 0 to 1, with 0.5 at score 0. Up to 200 in magnitude the
        /// curve is linear: 200 gives ln 2 ≈ 0.693, so (0.693 + 5) / 10 ≈ 0.569. Above 200 it uses
        /// ln(|score| / 80) with integer division: 201 gives 201/80 = 2, so again ln 2, joining the
        /// linear part; 400 gives ln 5 ≈ 1.609, about 0.661. The log is capped at 5, so once
        /// |score| / 80 reaches 149 the result is exactly 1 or 0.
        /// </summary>
        public static float CalculatePercentageChanceToWin(int score)
        {
            double unscaledPercentage;
            if( Math.Abs(score) <= 200)
            {
                unscaledPercentage = Math.Sign(score) * Math.Log(2) * (double)Math.Abs(score) / 200;
            }
            else
            {
                unscaledPercentage = Math.Sign(score) * Math.Min(5, Math.Log(Math.Abs(score) / 80));
            }
            return (float)((unscaledPercentage + 5) / 10);
        }

        /// <summary>
        /// The move is applied without a legality check. Example: with five moves stored and the
        /// cursor stepped back to ply 3, entries 3 and 4 are dropped, the new move is stored at
        /// index 3 and CurrentPly becomes 4.
        /// </summary>
        public virtual void DoMove(int move, int? score = null)
        {
            if (!atEnd)
            {
                moveList.RemoveRange(CurrentPly, moveList.Count - CurrentPly);
                undoList.RemoveRange(CurrentPly, undoList.Count - CurrentPly);
            }
            UndoInfo undo = new UndoInfo();
            // Board.DoMove fills the fresh UndoInfo, which is kept so later undo and redo can
            // restore this exact position.
            this.Board.DoMove(move, undo);
            moveList.Add(move);
            undoList.Add(undo);
            EvaluationList.Add(score);
            if (undo.Capture != Piece.Empty)
            {
                CapturedPieces.Add(undo.Capture);
            }
            CurrentPly++;
            atEnd = true;
        }

        /// <summary>
        /// Parses against the current Board before the move is made, because FromUCI sets the
        /// castle and en passant flags from the piece on the from-square and Board.EPSquare.
        /// </summary>
        public void DoUCIMove(string ucimove)
        {
            int move = Move.FromUCI(ucimove, Board);
            DoMove(move);
        }

        /// <summary>
        /// Does nothing at ply 0. The cursor is decremented first so that it indexes the move being
        /// undone, and Board.UndoMove gets that move's own UndoInfo. The move stays stored so
        /// StepForward can replay it.
        /// </summary>
        public void StepBackward()
        {
            if (CurrentPly > 0)
            {
                CurrentPly--;
                Board.UndoMove(moveList[CurrentPly], undoList[CurrentPly]);
                if (undoList[CurrentPly].Capture != Piece.Empty)
                {
                    // List.Remove drops the first matching entry; the codes are plain piece
                    // values, so any equal capture serves.
                    CapturedPieces.Remove(undoList[CurrentPly].Capture);
                }
                atEnd = false;
            }
        }

        /// <summary>
        /// Replays the move at the cursor with its stored UndoInfo, which Board.DoMove fills again;
        /// atEnd is set once the cursor reaches the last stored move.
        /// </summary>
        public void StepForward()
        {
            if (!atEnd)
            {
                Board.DoMove(moveList[CurrentPly], undoList[CurrentPly]);
                if (undoList[CurrentPly].Capture != Piece.Empty)
                {
                    CapturedPieces.Add(undoList[CurrentPly].Capture);
                }
                CurrentPly++;
                if (CurrentPly == moveList.Count)
                {
                    atEnd = true;
                }
            }
        }

        public void ToBeginning()
        {
            while (CurrentPly > 0)
            {
                StepBackward();
            }
        }

        public void ToEnd()
        {
            while (!atEnd)
            {
                StepForward();
            }
        }

        /// <summary>
        /// Rewinds to the start and then steps forward, so it expects 0 &lt;= ply &lt;= Length().
        /// </summary>
        public void ToPly(int ply)
        {
            ToBeginning();
            while (CurrentPly < ply)
            {
                StepForward();
            }
        }

        /// <summary>
        /// Picks one legal move uniformly at random; the LegalMoves sequence is enumerated once to
        /// count and again to select.
        /// </summary>
        public int RandomMove()
        {
            IEnumerable<int> engine = Board.LegalMoves();
            var count = engine.Count();
            return engine.ElementAt(random.Next(count));
        }

        /// <summary>
        /// Compares encoded integers, so the candidate must carry the same castle, en passant and
        /// promotion bits the move generator uses, as FromUCI produces.
        /// </summary>
        public bool IsLegalMove(int move)
        {
            return Board.LegalMoves().Contains(move);
        }

        /// <summary>
        /// The move just before the cursor, or MoveNone when no move is applied.
        /// </summary>
        public int LastMove()
        {
            if (CurrentPly != 0)
            {
                return moveList[CurrentPly - 1];
            }
            return Move.MoveNone;
        }

        public int LastMoveCapturedPiece()
        {
            if (CurrentPly != 0)
            {
                return undoList[CurrentPly - 1].Capture;
            }
            return Piece.Empty;
        }

        public bool LastMoveWasCapture()
        {
            return CurrentPly != 0 && LastMoveCapturedPiece() != Piece.Empty;
        }

        /// <summary>
        /// The move StepForward would replay, or MoveNone when the cursor is at the end.
        /// </summary>
        public int NextMove()
        {
            if (!atEnd)
            {
                return moveList[CurrentPly];
            }
            return Move.MoveNone;
        }

        /// <summary>
        /// True for any start position that differs from StartFEN, not only BlackStartFEN.
        /// </summary>
        public bool BlackPlayedFirst()
        {
            return startFEN != StartFEN;
        }

        /// <summary>
        /// Returns this game in UCI format
        /// </summary>
        public string ToUCI()
        {
            StringBuilder str = new StringBuilder(1000);
            str.Append("position fen ");
            str.Append(startFEN);
            if (CurrentPly > 0)
            {
                str.Append(" moves");
                for (int ply = 0; ply < CurrentPly; ply++)
                {
                    str.Append(" ");
                    str.Append(Move.ToUCI(moveList[ply]));
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Returns this game in PGN SAN format (result and movetext only)
        /// </summary>
        public string ToSAN()
        {
            StringBuilder str = new StringBuilder(2000);
            int moveCount = 0;
            Board board = new Board();
            board.FromFEN(startFEN);
            for (int ply = 0; ply < Length(); ply++)
            {
                // Move numbers are written only before white's moves, so a game starting with
                // black to move has no number before its first move.
                if (board.SideToMove == PieceColor.White)
                {
                    moveCount++;
                    str.Append(moveCount);
                    str.Append(". ");
                }
                str.Append(Move.ToSAN(moveList[ply], board));
                str.Append(" ");
                board.DoMove(moveList[ply], new UndoInfo());
            }
            str.Append(Result);
            int linePos = 0;
            int tmpLinePos = 0;
            // Wraps the text: when the running column reaches 79 it walks back to the nearest
            // space, turns it into a newline and counts the new line from that point.
            while (linePos < str.Length)
            {
                if (tmpLinePos >= 79)
                {
                    while (str[linePos] != ' ')
                    {
                        linePos--;
                    }
                    str[linePos] = '\n';
                    tmpLinePos = 0;
                }
                linePos++;
                tmpLinePos++;
            }
            str.Append('\n');
            return str.ToString();
        }

        /// <summary>
        /// Returns this games in PGN format with tags and movetext
        /// </summary>
        /// <returns></returns>
        public string ToPGN()
        {
            // Writes the seven standard tags in fixed order, a blank line, then the SAN movetext
            // with the result.
            StringBuilder s = new StringBuilder(3000);
            s.Append(String.Format("[Event \"{0}\"]\n", Event));
            s.Append(String.Format("[Site \"{0}\"]\n", Site));
            s.Append(String.Format("[Date \"{0}\"]\n", Date));
            s.Append(String.Format("[Round \"{0}\"]\n", Round));
            s.Append(String.Format("[White \"{0}\"]\n", White));
            s.Append(String.Format("[Black \"{0}\"]\n", Black));
            s.Append(String.Format("[Result \"{0}\"]\n\n", Result));
            s.Append(ToSAN());
            return s.ToString();
        }

        /// <summary>
        /// Create a saveable string with anything related to this game which we care about.
        /// This is late-terrible parsing code, but should be OK.
        /// </summary>
        /// <returns></returns>
        public string ToSaveString()
        {
            // Writes one "key value" line per field. The full move list is saved with the cursor
            // as a separate ply line, so the loader can replay everything and then step back. The
            // evaluation line is written only when the meter was used and there are evaluations;
            // null entries become NaN, and that line has no trailing newline.
            StringBuilder s = new StringBuilder(3000);
            // The marker line goes first because the loader replaces its whole Game when it reads
            // it, so it has to come before any field.
            if (BlackPlayedFirst())
            {
                s.Append(String.Format("blacklivesmatter\n"));
            }
            s.Append(String.Format("event {0}\n", Event));
            s.Append(String.Format("site {0}\n", Site));
            s.Append(String.Format("date {0}\n", Date));
            s.Append(String.Format("round {0}\n", Round));
            s.Append(String.Format("white {0}\n", White));
            s.Append(String.Format("black {0}\n", Black));
            s.Append(String.Format("result {0}\n", Result));
            s.Append(String.Format("undo {0}\n", UndoMoveWasUsed ? "1" : "0"));
            s.Append(String.Format("meter {0}\n", MeterWasUsed ? "1" : "0"));
            s.Append(String.Format("ucount {0}\n", UndoCount));
            s.Append(String.Format("hcount {0}\n", HintCount));
            s.Append(String.Format("ply {0}\n", CurrentPly));
            s.Append(String.Format("computercolor {0}\n", ComputerColor));
            s.Append("moves");
            foreach (var move in moveList)
            {
                s.Append(" " + Move.ToUCI(move));
            }
            s.Append("\n");

            if (MeterWasUsed && EvaluationList != null && EvaluationList.Count > 0)
            {
                s.Append("evaluationlist");
                foreach (var eval in EvaluationList)
                {
                    var sEval = "NaN";
                    if (eval != null)
                    {
                        sEval = eval.ToString();
                    }
                    s.Append(" " + sEval);
                }
            }

            return s.ToString();
        }

        /// <summary>
        /// Create a game from a saved gamestring
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Game FromSaveString(string s)
        {
            // Keys are matched with StartsWith in this order, so the marker test has to precede
            // "black", which is also a prefix of the marker.
            var ret = new Game();
            var ply = 0;
            String[] parts = s.Split('\n');
            foreach(var part in parts)
            {
                if(part.StartsWith("blacklivesmatter"))
                {
                    // Discards anything read so far and starts over from BlackStartFEN, whatever
                    // FEN the saved game started from.
                    ret = new Game(Game.BlackStartFEN);
                }
                else if (part.StartsWith("event"))
                {
                    // Each Substring offset is the key length plus one for the separating space,
                    // e.g. "event " is 6 characters.
                    ret.Event = part.Substring(6);
                }
                else if (part.StartsWith("site"))
                {
                    ret.Site = part.Substring(5);
                }
                else if (part.StartsWith("date"))
                {
                    ret.Date = part.Substring(5);
                }
                else if (part.StartsWith("round"))
                {
                    ret.Round = part.Substring(6);
                }
                else if (part.StartsWith("white"))
                {
                    ret.White = part.Substring(6);
                }
                else if (part.StartsWith("black"))
                {
                    ret.Black = part.Substring(6);
                }
                else if (part.StartsWith("result"))
                {
                    ret.Result = part.Substring(7);
                }
                else if (part.StartsWith("undo"))
                {
                    // The character just after "undo " decides the flag; only '1' counts as true.
                    ret.UndoMoveWasUsed = part[5] == '1';
                }
                else if (part.StartsWith("meter"))
                {
                    ret.MeterWasUsed = part[6] == '1';
                }
                else if (part.StartsWith("ucount"))
                {
                    try
                    {
                        // A parse failure falls back to 0 instead of aborting the load.
                        ret.UndoCount = System.Convert.ToInt32(part.Substring(6));
                    }
                    catch (Exception)
                    {
                        ret.UndoCount = 0;
                    }
                }
                else if (part.StartsWith("hcount"))
                {
                    try
                    {
                        ret.HintCount = System.Convert.ToInt32(part.Substring(6));
                    }
                    catch (Exception)
                    {
                        ret.HintCount = 0;
                    }
                }
                else if (part.StartsWith("ply"))
                {
                    try
                    {
                        ply = System.Convert.ToInt32(part.Substring(4));
                    }
                    catch (Exception)
                    {
                        ply = 0;
                    }
                }
                else if (part.StartsWith("computercolor"))
                {
                    // No fallback here: a malformed value lets the conversion exception reach the
                    // caller.
                    ret.ComputerColor = System.Convert.ToInt16(part.Substring(14));
                }
                else if (part.StartsWith("moves"))
                {
                    // A bare "moves" line has no moves; otherwise each UCI move is replayed in
                    // order, leaving the cursor at the end and adding a null evaluation per move.
                    var moves = part.Length > 6 ? part.Substring(6).Split(' ') : new string[0];
                    foreach (var move in moves)
                    {
                        ret.DoUCIMove(move);
                    }
                }
                else if (part.StartsWith("evaluationlist"))
                {
                    // Replaces the null evaluations added during the move replay, which is why
                    // this line is written after the moves line.
                    var eval = new List<int?>();

                    var evalstr = part.Substring(15).Split(' ');
                    foreach (var e in evalstr)
                    {
                        // NaN marks a missing evaluation, and unparsable entries also become null.
                        if (e == "NaN")
                        {
                            eval.Add(null);
                            continue;
                        }
                        try
                        {
                            eval.Add(System.Convert.ToInt32(e));
                        }
                        catch (FormatException)
                        {
                            eval.Add(null);
                        }
                        catch (Exception)
                        {
                            eval.Add(null);
                        }
                    }

                    ret.EvaluationList = eval;
                }
            }
            // A saved ply of 0, or one that failed to parse, skips this and leaves the game at the
            // end of its moves.
            if (ply != 0)
            {
                ret.ToPly(ply);
            }
            return ret;
        }

        /// <summary>
        /// Returns the length of the entire movelist regardless of current ply
        /// </summary>
        /// <returns></returns>
        public int Length()
        {
            return moveList.Count;
        }

        /// <summary>
        /// Returns true if this game is still running, false if it has ended while still on the engine
        /// </summary>
        /// <returns></returns>
        public bool IsStillRunning()
        {
            // Any result other than the asterisk set in the constructor counts as finished.
            return Result == "*";
        }
        
        /// <summary>
        /// Drops null evaluations, skips leading zeros (later zeros stay), and returns the sorted
        /// differences between consecutive values. Example: [null, 0, 0, 30, null, 10, 50] gives
        /// [30, 10, 50], then deltas [-20, 40], sorted [-20, 40].
        /// </summary>
        public List<int> EvalDeltas()
        {
            var nonNullEval = EvaluationList.Where(x => x.HasValue).Select(x => x.Value);

            var nonZeroEval = nonNullEval.SkipWhile(x => x == 0);

            return nonZeroEval.Zip(nonZeroEval.Skip(1), (x0, x1) => x1 - x0).OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Returns 0 when there are no deltas. With an even count the two middle values are
        /// averaged using integer division, so [-20, 40] gives 10.
        /// </summary>
        public int MedianEvalDelta()
        {
            var evalDelta = this.EvalDeltas();

            if (evalDelta.Count == 0)
            {
                return 0;
            }

            if (evalDelta.Count % 2 == 1)
            {
                // Odd number of elements
                return evalDelta[evalDelta.Count / 2];
            }
            return (evalDelta[evalDelta.Count / 2 - 1] + evalDelta[evalDelta.Count / 2]) / 2;
        }

        /// <summary>
        /// A median of -20 or more gives 1, -40 to -21 gives 2, and below -40 gives 3.
        /// </summary>
        private int WinCrowns()
        {
            var med = this.MedianEvalDelta();
            if (med >= -40)
            {
                if (med >= -20)
                {
                    return 1;
                }
                return 2;
            }
            return 3;
        }

        /// <summary>
        /// A median of 0 or more gives 1, -20 to -1 gives 2, and below -20 gives 3.
        /// </summary>
        private int DrawCrowns()
        {
            var med = this.MedianEvalDelta();
            if (med >= -20)
            {
                if (med >= 0)
                {
                    return 1;
                }
                return 2;
            }
            return 3;
        }

        /// <summary>
        /// A median of 20 or more gives 1, -10 to 19 gives 2, and below -10 gives 3.
        /// </summary>
        private int LoseCrowns()
        {
            var med = this.MedianEvalDelta();
            if (med >= -10)
            {
                if (med >= 20)
                {
                    return 1;
                }
                return 2;
            }
            return 3;
        }

        /// <summary>
        /// A win is scored when the side opposite ComputerColor won. A decisive result with any
        /// other ComputerColor, including None, counts as a loss. Any other result, such as "*",
        /// returns -1.
        /// </summary>
        public int Crowns()
        {
            if (this.Result == "1/2-1/2")
            {
                return this.DrawCrowns();
            }
            else if (this.Result == "1-0" && this.ComputerColor == PieceColor.Black)
            {
                return this.WinCrowns();
            }
            else if (this.Result == "1-0")
            {
                return this.LoseCrowns();
            }
            else if (this.Result == "0-1" && this.ComputerColor == PieceColor.White)
            {
                return this.WinCrowns();
            }
            else if (this.Result == "0-1")
            {
                return this.LoseCrowns();
            }
            return -1;
        }
    }
}
