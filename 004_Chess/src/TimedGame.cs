/*
 * Extends Game with per-side chess clocks that count milliseconds between moves and can rebuild a
 * timed game from a line-based save string. DoMove charges each completed interval to the side
 * that was to move and restarts the shared start time, so the clocks stay stopped until the first
 * move has been made. The query methods add the still-running interval for the side to move on top
 * of the stored totals. FromSaveString fills metadata, replays the moves and then jumps to the
 * saved ply.
 */
using System;
using System.Collections.Generic;

namespace Chess
{
    public class TimedGame : Game
    {
        /// <summary>
        /// Milliseconds already charged, indexed by side colour; it holds two entries, both
        /// starting at zero.
        /// </summary>
        private readonly int[] timeConsumed;

        /// <summary>
        /// Moment the current side's interval began; it is only meaningful once clocksAreRunning is
        /// true.
        /// </summary>
        private DateTime startTime;

        private bool clocksAreRunning;

        public TimedGame(string fen) : base(fen)
        {
            timeConsumed = new[] { 0, 0 };
            clocksAreRunning = false;
        }

        public TimedGame() : this("rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1") { }
        public TimedGame(bool blackPlaysFirst) : this(blackPlaysFirst ? "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR b KQkq - 0 1" : "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1") {}
        
        /// <summary>
        /// Matches each line by prefix; the value is taken from just past the prefix and one
        /// separator, so "event X" yields "X" through Substring(6).
        /// </summary>
        public static new TimedGame FromSaveString(string s)
        {
            var result = new TimedGame();
            int ply = 0;

            foreach (string line in s.Split('\n'))
            {
                // Checked before "black", so this line is not read as a player name; it replaces
                // the result with a black-to-move game, dropping anything that earlier lines set.
                if (line.StartsWith("blacklivesmatter", StringComparison.Ordinal))
                    result = new TimedGame(true);
                else if (line.StartsWith("event", StringComparison.Ordinal))
                    result.Event = line.Substring(6);
                else if (line.StartsWith("site", StringComparison.Ordinal))
                    result.Site = line.Substring(5);
                else if (line.StartsWith("date", StringComparison.Ordinal))
                    result.Date = line.Substring(5);
                else if (line.StartsWith("round", StringComparison.Ordinal))
                    result.Round = line.Substring(6);
                else if (line.StartsWith("white", StringComparison.Ordinal))
                    result.White = line.Substring(6);
                else if (line.StartsWith("black", StringComparison.Ordinal))
                    result.Black = line.Substring(6);
                else if (line.StartsWith("result", StringComparison.Ordinal))
                    result.Result = line.Substring(7);
                else if (line.StartsWith("undo", StringComparison.Ordinal))
                    result.UndoMoveWasUsed = line[5] == '1';
                else if (line.StartsWith("meter", StringComparison.Ordinal))
                    result.MeterWasUsed = line[6] == '1';
                else if (line.StartsWith("ucount", StringComparison.Ordinal))
                {
                    try
                    {
                        // Substring(6) keeps the space after "ucount", which Convert.ToInt32
                        // accepts as leading whitespace; any unparsable value leaves the count at
                        // zero.
                        result.UndoCount = Convert.ToInt32(line.Substring(6));
                    }
                    catch (Exception)
                    {
                        result.UndoCount = 0;
                    }
                }
                else if (line.StartsWith("hcount", StringComparison.Ordinal))
                {
                    try
                    {
                        result.HintCount = Convert.ToInt32(line.Substring(6));
                    }
                    catch (Exception)
                    {
                        result.HintCount = 0;
                    }
                }
                else if (line.StartsWith("ply", StringComparison.Ordinal))
                {
                    try
                    {
                        ply = Convert.ToInt32(line.Substring(4));
                    }
                    catch (Exception)
                    {
                        ply = 0;
                    }
                }
                else if (line.StartsWith("computercolor", StringComparison.Ordinal))
                    result.ComputerColor = Convert.ToInt16(line.Substring(14));
                else if (line.StartsWith("moves", StringComparison.Ordinal))
                    foreach (string m in line.Substring(5).Split(new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        result.DoUCIMove(m);
                else if (line.StartsWith("evaluationlist", StringComparison.Ordinal))
                {
                    var list = new List<int?>();
                    // Empty tokens are kept, so a double space gives an extra entry that becomes
                    // null through the FormatException branch.
                    foreach (string score in line.Substring(15).Split(new[] { ' ' }))
                    {
                        if (score == "NaN")
                            list.Add(null);
                        else
                        {
                            try
                            {
                                list.Add(Convert.ToInt32(score));
                            }
                            catch (FormatException)
                            {
                                list.Add(null);
                            }
                            catch (Exception)
                            {
                                list.Add(null);
                            }
                        }
                    }
                    result.EvaluationList = list;
                }
            }
            // Applied after every line has been read, so all replayed moves exist before the
            // position moves to the saved ply; zero or an unparsable ply skips this step.
            if(ply != 0)
                result.ToPly(ply);
            return result;
        }

        public override void DoMove(int move, int? score = null)
        {
            // The same instant ends the mover's interval and starts the next one, so time spent
            // inside base.DoMove counts toward the next side.
            var now = DateTime.Now;
            if (clocksAreRunning)
            {
                // SideToMove is read before base.DoMove runs, so the interval goes to the side
                // making this move; the first move charges nothing.
                timeConsumed[Board.SideToMove] += (int)(now - startTime).TotalMilliseconds;
            }

            base.DoMove(move, score);

            clocksAreRunning = true;
            startTime = now;
        }

        public int TimeConsumedOnCurrentMove()
        {
            if (!clocksAreRunning)
                return 0;
            else
                return (int)(DateTime.Now - startTime).TotalMilliseconds;
        }

        public int TimeConsumed(int color)
        {
            if (!clocksAreRunning)
                return 0;
            // Only the side to move has an open interval; both sides report zero before the first
            // move.
            return timeConsumed[color] + (color == Board.SideToMove ? TimeConsumedOnCurrentMove() : 0);
        }

        public string TimeAsString(int color)
        {
            var ms = TimeConsumed(color);
            // For 125500 ms this gives 2 minutes and 5500 / 1000 = 5 seconds, shown as "2:05";
            // minutes are not padded.
            int minutes = ms/60000;
            int seconds = ms%60000/1000;
            return minutes + ":" + seconds.ToString("D2");
        }

        public int TimeUntilNextWholeSecond(int color)
        {
            // For 2300 ms this returns 700; at an exact second such as 3000 it returns 1000, so
            // the result ranges from 1 to 1000.
            return 1000 - TimeConsumed(color)%1000;
        }
    }
}
