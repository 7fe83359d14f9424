using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Chess;

namespace BookBuilder
{
    /// <summary>
    /// Builds the opening books read by OpeningLibrary from a text file of opening lines: each
    /// line is a list of UCI moves from the start position. A book entry is a position key and a
    /// move, scored by the number of lines that play that move in that position.
    /// </summary>
    public static class Program
    {
        private const string StartFEN = "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1";

        /// <summary>
        /// Ages that get their own mcbook&lt;age&gt;.bin: every selectable age from 10 years up.
        /// </summary>
        private const int FirstAge = 10;
        private const int LastAge = 28;

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: BookBuilder <opening lines file> <output folder>");
                return 1;
            }

            var scores = new Dictionary<(long Key, int Move), int>();
            int lineNumber = 0;
            foreach (string text in File.ReadAllLines(args[0]))
            {
                lineNumber++;
                string line = text.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }

                var board = new Board();
                board.FromFEN(StartFEN);
                foreach (string uci in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int move = Move.FromUCI(uci, board);
                    if (!board.LegalMoves().Contains(move))
                    {
                        Console.Error.WriteLine("line {0}: {1} is not legal", lineNumber, uci);
                        return 1;
                    }
                    var entry = ((long)board.Key, move);
                    scores.TryGetValue(entry, out int score);
                    scores[entry] = score + 1;
                    board.DoMove(move, new UndoInfo());
                }
            }

            // Sorted by signed key, as the book's binary search expects; the move orders entries
            // of one key so the output does not change from run to run.
            var entries = scores.OrderBy(e => e.Key.Key).ThenBy(e => e.Key.Move).ToList();
            byte[] book = new byte[1 + 16 * entries.Count];
            for (int i = 0; i < entries.Count; i++)
            {
                Span<byte> bytes = book.AsSpan(1 + 16 * i, 16);
                BinaryPrimitives.WriteInt64BigEndian(bytes, entries[i].Key.Key);
                BinaryPrimitives.WriteInt32BigEndian(bytes.Slice(8), entries[i].Key.Move);
                BinaryPrimitives.WriteSingleBigEndian(bytes.Slice(12), entries[i].Value);
            }

            // Every book holds the same lines; below age 14 OpeningLibrary already stops using
            // the book after a number of plies.
            Directory.CreateDirectory(args[1]);
            File.WriteAllBytes(Path.Combine(args[1], "book.bin"), book);
            for (int age = FirstAge; age <= LastAge; age++)
            {
                File.WriteAllBytes(Path.Combine(args[1], "mcbook" + age + ".bin"), book);
            }
            Console.WriteLine("{0} entries written to {1}", entries.Count, args[1]);
            return 0;
        }
    }
}
