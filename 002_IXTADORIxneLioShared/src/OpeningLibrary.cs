/*
 * Picks an opening-book move for a chess position by reading 16-byte records from book files
 * embedded as assembly resources. FindBookMove chooses which file to use from the age. Book
 * binary-searches the records for the board's key, keeps the entries whose moves are legal, turns
 * their scores into probabilities and draws one at random. BookMoves instead returns every legal
 * move in book.bin whose probability reaches a threshold. A move value of 0 means no book move.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Chess;
using System.Linq;
using System.IO;



namespace IXTADOR.IxneLio.Shared
{
    public static class OpeningLibrary
    {

		/// <summary>
		/// Shared by every Book, so successive picks draw from one sequence.
		/// </summary>
		private static Random random = new Random();

		public static int FindBookMove(Chess.Game game,int age)
		{
			// Below age 14 the book stops after (age - 5) * 5 plies: age 10 stops at ply 25 and
			// age 13 at ply 40. At age 5 or less the limit is zero or negative, so no book move is
			// returned. From age 14 there is no cutoff.
			if (age<14 && game.CurrentPly>=(age-5) * 5)
				return 0;
			int result = 0;
			// Ages 10 and up first try an age-specific book, and a 0 from it falls through to the
			// general book.
			if (age >= 10)
			{
				result = FindBookMoveInFile(game.Board, "mcbook" + age + ".bin");
			}
			if (result !=0)
				return result;

			return FindBookMoveInFile(game.Board, "book.bin");
		}

		private static int FindBookMoveInFile(Board board, string fileName)
		{
			Assembly assembly = typeof(OpeningLibrary).GetTypeInfo().Assembly;
			Stream file = assembly.GetManifestResourceStream("IXTADOR.IxneLio.Shared.OpeningBooks." + fileName);
			using (BinaryReader bookReader = new BinaryReader(file))
			{
				Book book = new Book(bookReader);
				return book.FindBookMove(board);
			}
		}

		public static List<int> BookMoves(Chess.Game game, float minimumScoreFraction)
		{
			Assembly assembly = typeof(OpeningLibrary).GetTypeInfo().Assembly;
			Stream file = assembly.GetManifestResourceStream("IXTADOR.IxneLio.Shared.OpeningBooks.book.bin");
			using (BinaryReader bookReader = new BinaryReader(file))
			{
				Book book = new Book(bookReader);
				return book.BookMoves(game.Board, minimumScoreFraction);
			}
		}



		class Book
		{
			private BinaryReader reader;
			private int numOfEntries;

			public Book(BinaryReader reader)
			{
				this.reader = reader;
				// Each record is 16 bytes (an 8-byte key, a 4-byte move and a 4-byte score) after
				// one leading byte, so a 1601-byte stream holds 100 entries.
				numOfEntries = ((int)reader.BaseStream.Length - 1) / 16;
			}

			public int FindBookMove(Board board)
			{
				List<BookEntry> entries = GetBookEntries(board);

				PrettyPrintEntries(board, entries);

				if (entries.Count==0)
					return 0;

				// Roulette selection: with probabilities 0.75 and 0.25 and rnd 0.8, the running
				// sum reaches 0.75 and then 1.0, so the second move is returned.
				float rnd = (float)random.NextDouble();
				float accumulated=0;
				foreach(var entry in entries)
				{
					accumulated += entry.Probability;
					if (accumulated>= rnd)
						return entry.Move;
				}
				// Reached only if rounding leaves the summed probabilities just below rnd.
				return 0;
			}

			private void PrettyPrintEntries(Board board,List<BookEntry> entries)
			{
				foreach (var entry in entries.OrderBy(e=>-e.Probability))
				{
				}
			}

			public List<int> BookMoves(Board board,float minimumProbability)
			{
				// minimumProbability is compared with each entry's share of the summed score, not
				// with its raw score.
				return GetBookEntries(board).Where(e => e.Probability >= minimumProbability).Select(e=>e.Move).ToList();
			}

			List<BookEntry> GetBookEntries(Board board)
			{
				List<BookEntry> entries = new List<BookEntry>();
				// Records with the same key lie next to each other, so reading starts at the first
				// match and ends at the first different key.
				int entryNum = FindKey(board.Key);
				while (entryNum < numOfEntries)
				{
					BookEntry entry = ReadEntry(entryNum);
					if (entry.Key != (long)board.Key)
						break; //this happens when no moves exists and FindKey finds only the "closest" key

					// Illegal moves are dropped before normalizing, so the remaining shares still
					// sum to 1.
					if (board.LegalMoves().Contains(entry.Move))
						entries.Add(entry);

					entryNum++;
				}

				float scoreSum = entries.Select(x => x.Score).Aggregate(0f, (acc, x) => acc + x);
				// x is a copy of the struct, so setting Probability and returning it builds fresh
				// entries.
				return entries.Select(x => { x.Probability = x.Score / scoreSum; return x; }).ToList();
			}

			private struct BookEntry
			{
				public long Key { get; set; }
				public int Move { get; set; }
				public float Score { get; set; }
				public float Probability { get; set; }
			}

			private BookEntry ReadEntry(int offset)
			{
				BookEntry bookEntry=new BookEntry();
				reader.BaseStream.Seek(offset * 16 + 1, SeekOrigin.Begin);

				bookEntry.Key = ReadInt64();
				bookEntry.Move = ReadInt32();
				bookEntry.Score = ReadFloat();
				bookEntry.Probability = 0;
				return bookEntry;
			}

			private long ReadInt64()
			{
				// Values are stored most significant byte first, and reversing them gives
				// BitConverter the order it reads on a little-endian machine.
				var bytes = reader.ReadBytes(8); Array.Reverse(bytes); return BitConverter.ToInt64(bytes, 0);
			}

			private int ReadInt32()
			{
				var bytes = reader.ReadBytes(4); Array.Reverse(bytes); return BitConverter.ToInt32(bytes, 0);
			}

			private float ReadFloat()
			{
				var bytes = reader.ReadBytes(4); Array.Reverse(bytes); return BitConverter.ToSingle(bytes, 0);
			}

			/// <summary>
			/// Lower-bound search for the first record whose key, compared as a signed long, is not
			/// below the target, so the file must be sorted in that order. With keys 3,5,5,8 and
			/// target 5 it returns 1. An absent key returns numOfEntries, so no record is read.
			/// </summary>
			private int FindKey(ulong key)
			{
				int lo = 0;
				int hi = numOfEntries - 1;
				int mid = 0;
				while (lo < hi)
				{
					mid = (lo + hi) / 2;
					BookEntry entry = ReadEntry(mid);
					if ((long)key <= entry.Key)
						hi = mid;
					else
						lo = mid + 1;
				}
				BookEntry bookEntry = ReadEntry(lo);
				if (bookEntry.Key!= (long)key)
					return numOfEntries;
				return lo;
			}
        }
    }
}
