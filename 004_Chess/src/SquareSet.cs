/*
 * Represents a set of chessboard squares as a 64-bit mask and answers piece-attack queries from
 * tables that the static constructor builds once. Bit n stands for square n, and each byte is one
 * rank with file A in its lowest bit. Sliding attacks pack the occupancy of one line into a 6-bit
 * index and look up a precomputed fill pattern, which is then cut back to that line's mask.
 * Operators give set algebra, and the nested enumerator yields member squares from lowest index to
 * highest.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Chess {
    public struct SquareSet: IEnumerable<int>, IEquatable<SquareSet> {
        // Masks for files, ranks and diagonals
        private static ulong[] fileMask;
        private static ulong[] rankMask;
        private static ulong[] diagonalMask;
        private static ulong[] antiDiagonalMask;

        // Move generation for moves along a line
        private static ulong[] fillUpAttacks;
        private static ulong[] fillRightAttacks;

        // Preset move sets for stepping pieces, indexed by square
        private static ulong[] knightAttacks;
        private static ulong[] kingAttacks;
        private static ulong[] pawnAttacks;
        
        // Squares strictly between two given squares (along a line, diagonal or rank), indexed by pairs of squares
        private static ulong[] squaresBetween;

        // Internal representation
        private ulong contents;

        // Readable constants
        public const ulong Empty = 0;
        public const ulong Rank1Squares = 0xFF;
        public const ulong Rank2Squares = 0xFF << 8;
        public const ulong Rank3Squares = 0xFF << 16;
        public const ulong Rank4Squares = 0xFFUL << 24;
        public const ulong Rank5Squares = 0xFFUL << 32;
        public const ulong Rank6Squares = 0xFFUL << 40;
        public const ulong Rank7Squares = 0xFFUL << 48;
        public const ulong Rank8Squares = 0xFFUL << 56;

        public const ulong FileASquares = 0x0101010101010101;
        public const ulong FileBSquares = 0x0202020202020202;
        public const ulong FileCSquares = 0x0404040404040404;
        public const ulong FileDSquares = 0x0808080808080808;
        public const ulong FileESquares = 0x1010101010101010;
        public const ulong FileFSquares = 0x2020202020202020;
        public const ulong FileGSquares = 0x4040404040404040;
        public const ulong FileHSquares = 0x8080808080808080;
        /// <summary>
        /// Uses one flat table: colour 0 reads the first 64 entries, which the constructor fills
        /// with the +7/+9 (upward) deltas, and colour 1 reads the next 64, filled with the -9/-7
        /// deltas.
        /// </summary>
        public static SquareSet PawnAttacks(int color, int square) { return pawnAttacks[color * 64 + square]; }

        public static SquareSet KnightAttacks(int square) { return knightAttacks[square]; }
        public static SquareSet KingAttacks(int square) { return kingAttacks[square]; }
        /// <summary>
        /// Sliding attacks are taken against the squares in this set as blockers, so call them on
        /// the occupancy set and not on a piece set.
        /// </summary>
        public SquareSet BishopAttacks(int square) { return DiagonalAttacks(square) + AntiDiagonalAttacks(square); }
        public SquareSet RookAttacks(int square) { return HorizontalAttacks(square) + VerticalAttacks(square); }
        public SquareSet QueenAttacks(int square) { return BishopAttacks(square) + RookAttacks(square); }

        public SquareSet ShiftN() { return contents << 8; }
        public SquareSet ShiftS() { return contents >> 8; }
        /// <summary>
        /// The diagonal shifts mask away the file that a one-file move would wrap into; for
        /// example, a square on file A moved NW would otherwise land on file H.
        /// </summary>
        public SquareSet ShiftNW() { return contents << 7 & 0x7F7F7F7F7F7F7F7F; }
        public SquareSet ShiftNE() { return contents << 9 & 0xFEFEFEFEFEFEFEFE; }
        public SquareSet ShiftSW() { return contents >> 9 & 0x7F7F7F7F7F7F7F7F; }
        public SquareSet ShiftSE() { return contents >> 7 & 0xFEFEFEFEFEFEFEFE; }

        /// <summary>
        /// Holds 0 for squares that are not on a shared line, for adjacent squares and for equal
        /// squares; the table is symmetric in its two arguments.
        /// </summary>
        public static SquareSet SquaresBetween(int square1, int square2) { return squaresBetween[square1 * 64 + square2]; }

        /// <summary>
        /// Moves along the rank
        /// </summary>
        private SquareSet HorizontalAttacks(int square) {
            // Multiplying by FileBSquares copies the line's bits so that files B to G land in bits
            // 58 to 63, and the shift by 58 leaves them as a 6-bit index. Files A and H are left
            // out because a blocker there cannot shorten a ray. The table entry holds attacks for
            // every rank, so the final mask keeps only the squares on this line.
            return rankMask[square] & fillUpAttacks[(square & 7) * 64 + (int)((contents & rankMask[square]) * FileBSquares >> 58)];
        }

        private SquareSet DiagonalAttacks(int square) {
            // Each square on a diagonal lies on a different file, so the same rank trick and the
            // same fillUpAttacks table serve here, indexed by the piece's file.
            return diagonalMask[square] & fillUpAttacks[(square & 7) * 64 + (int)((contents & diagonalMask[square]) * FileBSquares >> 58)];
        }

        private SquareSet AntiDiagonalAttacks(int square) {
            return antiDiagonalMask[square] & fillUpAttacks[(square & 7) * 64 + (int)((contents & antiDiagonalMask[square]) * FileBSquares >> 58)];
        }

        private SquareSet VerticalAttacks(int square) {
            // Moves the piece's file onto file A so that the shared multiplier below can gather
            // its six inner ranks into a 6-bit index. That index is then looked up in
            // fillRightAttacks by the piece's rank.
            ulong r = (contents >> (square & 7)) & FileASquares; // rotated, horizontal rank
            return fileMask[square] & fillRightAttacks[(square >> 3) * 64 + (int)((r * 0x0004081020408000) >> 58)];
        }

        /// <summary>
        /// Walks outward from the square in both directions by delta and leaves the square itself
        /// out. The Distance check stops a step that jumps across the board edge, such as -1 taken
        /// from file A.
        /// </summary>
        private static ulong SlideMask(int square, int delta) {
            ulong x = 0;
            for (int i = 0, d = delta; i < 2; i++, d *= -1) { // two iterations with d=delta and d=-delta
                for (var c = square + d; ChessSquare.IsOK(c) && (ChessSquare.Distance(c - d, c) == 1); c += d) {
                    x |= 1UL << c;
                }
            }
            return x;
        }

        /// <summary>
        /// Computes all the possible attacks for a single rook located anywhere in a file in turn
        /// </summary>
        private static ulong FillUpAttacks(int file, ulong occupied)
        {
            ulong result = 0;
            // In a file in the order [FileA - FileH] search the up and the down direction for a limiter
            for (int d = 1, c = file; d != -3; d -= 2, c = file) { // first iteration with d==1, second with d==-1
                for (c += d; c >= 0 && c <= 7; c += d) { // search up or down until a limiter is found
                    result |= 1UL << c;
                    if ((occupied & (1UL << c)) != 0) { // limiter was found
                        break;
                    }
                }
            }
            // Propagate to the other ranks
            for (int i = 1; i < 8; ++i) {
                result |= (result << (i * 8));
            }
            return result;
        }

        /// <summary>
        /// Computes the rank-wise pattern for the given position and then swaps the two coordinates
        /// passed to ChessSquare.Make. This gives the same attacks laid along a file, for use by
        /// VerticalAttacks.
        /// </summary>
        private static ulong FillRightAttacks(int rank, ulong occupied) {
            ulong t = FillUpAttacks(rank, occupied);
            ulong r = 0;
            for (int f = 0; f <= 7; ++f)
                for (int k = 0; k <= 7; ++k)
                    if ((t & (1UL << ChessSquare.Make(f, k))) != 0)
                        r |= 1UL << ChessSquare.Make(k, f);
            return r;
        }

        private static ulong ComputeStepAttacks(int square, int[] deltas) {
            ulong result = 0;
            foreach (int d in deltas) {
                int c = square + d;
                // The distance limit of 2 drops targets that wrapped around a board edge; a knight
                // delta of +6 from file A, for instance, would otherwise land on the far side.
                if (ChessSquare.IsOK(c) && ChessSquare.Distance(square, c) <= 2)
                    result |= 1UL << c;
            }
            return result;
        }

        private static ulong ComputeKnightAttacks(int square) {
            int[] t = { 17, 15, 10, 6, -15, -17, -6, -10 };
            return ComputeStepAttacks(square, t);
        }

        private static ulong ComputeKingAttacks(int square) {
            int[] t = { 8, -8, 1, -1, 7, 9, -9, -7 };
            return ComputeStepAttacks(square, t);
        }

        private static ulong ComputeWhitePawnAttacks(int square) {
            int[] t = { 7, 9 };
            return ComputeStepAttacks(square, t);
        }

        private static ulong ComputeBlackPawnAttacks(int square) {
            int[] t = { -9, -7 };
            return ComputeStepAttacks(square, t);
        }

        static SquareSet() {
            fileMask = new ulong[64];
            rankMask = new ulong[64];
            diagonalMask = new ulong[64];
            antiDiagonalMask = new ulong[64];
            // Each table row belongs to one file or rank and has 64 entries, one for each
            // occupancy pattern of the six inner squares.
            fillUpAttacks = new ulong[8 * 64]; // for speed, procompute all possible attacks from [FileA, FileB...FileH]
            fillRightAttacks = new ulong[8 * 64];
            knightAttacks = new ulong[64];
            kingAttacks = new ulong[64];
            pawnAttacks = new ulong[128];
            squaresBetween = new ulong[64 * 64];

            // Every mask must be filled before the squaresBetween loop below runs, because that
            // loop calls QueenAttacks, which reads these masks and the fill tables.
            for (int s = 0; s <= 63; s++) { // precompute all the destination squares of the each piece moving from square s
                fileMask[s] = SlideMask(s, 8);
                rankMask[s] = SlideMask(s, -1);
                diagonalMask[s] = SlideMask(s, 8 - 1);
                antiDiagonalMask[s] = SlideMask(s, 8 + 1);
                knightAttacks[s] = ComputeKnightAttacks(s);
                kingAttacks[s] = ComputeKingAttacks(s);
                pawnAttacks[s] = ComputeWhitePawnAttacks(s);
                pawnAttacks[s + 64] = ComputeBlackPawnAttacks(s);
            }
            for (int f = 0; f <= 7; ++f)
                for (ulong oc = 0; oc < 64UL; ++oc) {
                    // Shifting oc left by one puts index bit 0 on file B, which matches the
                    // packing done in HorizontalAttacks and the other line lookups.
                    fillUpAttacks[f * 64 + (int)oc] = FillUpAttacks(f, oc << 1);
                    fillRightAttacks[f * 64 + (int)oc] = FillRightAttacks(f, oc << 1);
                }
            // Fill squaresBetween array
            for (int s1 = 0; s1 < 63; ++s1)
                for (int s2 = s1 + 1; s2 <= 63; ++s2) {
                    // Queen attacks are first taken on an empty board to test whether s2 shares a
                    // line with s1 at all.
                    SquareSet stuff = (SquareSet)0UL;
                    stuff = stuff.QueenAttacks(s1);
                    if (stuff.Contains(s2)) { // Only then it could happen that they are along one line
                        // A single blocker is placed at each square s between the two indices. If
                        // s2 then becomes unreachable, s lies on the ray between them, and the bit
                        // is written for both orderings of the pair.
                        for (int s = s1 + 1; s < s2; ++s) {
                            stuff = (SquareSet)(1UL << s);
                            stuff = stuff.QueenAttacks(s1);
                            if (!stuff.Contains(s2)) { // If this test didn't pass, s would have lied between s1 and s2 but not along the shared line
                                squaresBetween[s1 * 64 + s2] |= 1UL << s;
                                squaresBetween[s2 * 64 + s1] |= 1UL << s;
                            }
                        }
                    }
                }
        }
        public SquareSet(ulong x) {
            contents = x;
        }

        public bool IsEmpty() {
            return contents == 0;
        }

        public static explicit operator ulong(SquareSet ss) {
            return ss.contents;
        }

        public static implicit operator SquareSet(ulong x) {
            return new SquareSet(x);
        }

        public static SquareSet operator +(SquareSet ss1, SquareSet ss2) {
            return new SquareSet(ss1.contents | ss2.contents);
        }

        public static SquareSet operator *(SquareSet ss1, SquareSet ss2) {
            return new SquareSet(ss1.contents & ss2.contents);
        }

        public static SquareSet operator -(SquareSet ss1, SquareSet ss2) {
            return new SquareSet(ss1.contents & ~ss2.contents);
        }

        public static SquareSet operator ^(SquareSet ss1, SquareSet ss2) {
            return new SquareSet(ss1.contents ^ ss2.contents);
        }

        public static SquareSet operator ~(SquareSet ss) {
            return new SquareSet(~ss.contents);
        }

        public static bool operator ==(SquareSet ss1, SquareSet ss2) {
            return ss1.contents == ss2.contents;
        }

        public static bool operator !=(SquareSet ss1, SquareSet ss2) {
            return !(ss1.contents == ss2.contents);
        }

        /// <summary>
        /// Tests whether the left set is a subset of the right one; for example, {a1} &lt;= {a1,b1}
        /// is true. The &lt; operator adds inequality, which makes it a proper-subset test.
        /// </summary>
        public static bool operator <=(SquareSet ss1, SquareSet ss2) {
            return (ss1.contents & ss2.contents) == ss1.contents;
        }

        public static bool operator >=(SquareSet ss1, SquareSet ss2) {
            return ss2 <= ss1;
        }

        public static bool operator <(SquareSet ss1, SquareSet ss2) {
            return (ss1 != ss2) && (ss1 <= ss2);
        }

        public static bool operator >(SquareSet ss1, SquareSet ss2) {
            return ss2 < ss1;
        }

        public bool Equals(SquareSet ss) {
            return contents == ss.contents;
        }

        public override bool Equals(object x) {
            return (x is SquareSet) && (((SquareSet)x).contents == contents);
        }

        public override int GetHashCode() {
            // Keeps only the low 32 bits, so sets that differ only on ranks 5 to 8 hash alike.
            return (int)contents;
        }

        // Number of ones in its binary representation
        public int Count {
            get {
                int n = 0;
                // Each pass clears the lowest set bit, so the loop runs once per member square.
                for (var x = contents; x != 0; x &= x - 1) {
                    n++;
                }
                return n;
            }
        }

        public bool IsSingleton() {
            // Clearing the lowest bit leaves zero only when exactly one bit was set; the first
            // check rules out the empty set.
            return (contents != 0) && ((contents & (contents - 1)) == 0);
        }

        public void Add(int square) {
            contents |= (1UL << square);
        }

        public void Remove(int square) {
            contents &= ~(1UL << square);
        }

        public bool Contains(int square) {
            return (contents & (1UL << square)) != 0;
        }

        public void Clear() {
            contents = 0;
        }

        public IEnumerator<int> GetEnumerator() {
            return new SquareSetEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return new SquareSetEnumerator(this);
        }

        /// <summary>
        /// Copies the bits when it is created, so later changes to the SquareSet do not affect an
        /// enumeration already in progress.
        /// </summary>
        public struct SquareSetEnumerator: IEnumerator<int> {
            private ulong contents;
            private bool firstIteration;

            private static int[] Magic = new[] {
                0,  1, 2, 7, 3, 13, 8, 19,
                4, 25, 14, 28, 9, 34, 20, 40,
                5, 17, 26, 38, 15, 46, 29, 48,
                10, 31, 35, 54, 21, 50, 41, 57,
                63, 6, 12, 18, 24, 27, 33, 39,
                16, 37, 45, 47, 30, 53, 49, 56,
                62, 11, 23, 32, 36, 44, 52, 55,
                61, 22, 43, 51, 60, 42, 59, 58
            };

            public SquareSetEnumerator(SquareSet ss) {
                contents = ss.contents;
                firstIteration = true;
            }

            public Int32 Current {
                // ANDing contents with ~contents + 1 isolates the lowest set bit. The multiply and
                // the shift by 58 turn that bit into a 6-bit index into Magic.
                get { return Magic[(int)(((contents & (~contents + 1)) * 151050438420815295UL) >> 58)]; }
            }

            object IEnumerator.Current {
                get { return Current; }
            }

            public bool MoveNext() {
                // The first call keeps the lowest bit so that Current can report it; each later
                // call clears that bit first, and enumeration ends once no bits remain.
                if (firstIteration) {
                    firstIteration = false;
                } else {
                    contents &= (contents - 1);
                }
                return contents != 0;
            }
            public void Reset() {
                throw new System.NotSupportedException(); // This type of enumerator cannot be reset
            }
            void System.IDisposable.Dispose() {} // Nothing to do
        }
    }
}
