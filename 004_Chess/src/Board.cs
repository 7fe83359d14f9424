using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Chess
{
    /// <summary>
    /// A chess position with the full rules: move generation, making and taking back moves, and
    /// the end of game tests. Squares run from a1 = 0 to h8 = 63; an empty square holds
    /// Piece.Empty.
    /// </summary>
    public class Board
    {
        [Flags]
        public enum CastleRightFlags
        {
            None = 0,
            WhiteShort = 1,
            WhiteLong = 2,
            BlackShort = 4,
            BlackLong = 8
        }

        /// <summary>
        /// Zobrist numbers: one per piece code and square (codes 0 to 15, unused codes included),
        /// one per castle right flag, one per en passant file and one for black to move. They
        /// come from a fixed seed, so a key is the same on every run and opening books built
        /// with it stay valid.
        /// </summary>
        private static readonly ulong[] pieceKeys = new ulong[16 * 64];
        private static readonly ulong[] castleKeys = new ulong[4];
        private static readonly ulong[] epKeys = new ulong[8];
        private static readonly ulong sideKey;

        /// <summary>
        /// Rights kept by a move touching each square: a move from or to a king or rook start
        /// square loses the rights of that piece.
        /// </summary>
        private static readonly CastleRightFlags[] castleMask = new CastleRightFlags[64];

        private readonly int[] squares = new int[64];
        private readonly SquareSet[] byColor = new SquareSet[2];
        private readonly SquareSet[] byType = new SquareSet[7];
        private CastleRightFlags castleRights;
        private int fullMoveNumber;

        /// <summary>
        /// Keys of the positions reached since FromFEN, the current one last.
        /// </summary>
        private readonly List<ulong> keyHistory = new List<ulong>();

        public int SideToMove { get; private set; }

        /// <summary>
        /// The square a pawn skipped with its double step, as in FEN; NoSquare when the last move
        /// was no double step.
        /// </summary>
        public int EPSquare { get; private set; }

        public int Rule50Counter { get; private set; }

        /// <summary>
        /// Pieces giving check to the side to move.
        /// </summary>
        public SquareSet Checkers { get; private set; }

        public ulong Key { get; private set; }

        static Board()
        {
            // SplitMix64 from a fixed seed, drawn in the order piece keys (by piece code, then
            // square), castle keys, en passant keys, side key.
            ulong state = 0x2545F4914F6CDD1DUL;
            for (int i = 0; i < pieceKeys.Length; i++)
            {
                pieceKeys[i] = NextRandom(ref state);
            }
            for (int i = 0; i < castleKeys.Length; i++)
            {
                castleKeys[i] = NextRandom(ref state);
            }
            for (int i = 0; i < epKeys.Length; i++)
            {
                epKeys[i] = NextRandom(ref state);
            }
            sideKey = NextRandom(ref state);

            for (int s = 0; s < 64; s++)
            {
                castleMask[s] = CastleRightFlags.WhiteShort | CastleRightFlags.WhiteLong | CastleRightFlags.BlackShort | CastleRightFlags.BlackLong;
            }
            castleMask[Constants.A1] &= ~CastleRightFlags.WhiteLong;
            castleMask[Constants.H1] &= ~CastleRightFlags.WhiteShort;
            castleMask[4] &= ~(CastleRightFlags.WhiteShort | CastleRightFlags.WhiteLong); // e1
            castleMask[Constants.A8] &= ~CastleRightFlags.BlackLong;
            castleMask[Constants.H8] &= ~CastleRightFlags.BlackShort;
            castleMask[60] &= ~(CastleRightFlags.BlackShort | CastleRightFlags.BlackLong); // e8
        }

        private static ulong NextRandom(ref ulong state)
        {
            state += 0x9E3779B97F4A7C15UL;
            ulong z = state;
            z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
            z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
            return z ^ (z >> 31);
        }

        public Board()
        {
            Clear();
        }

        public int this[int square]
        {
            get { return squares[square]; }
        }

        /// <summary>
        /// 32-bit hash of the position, folded from Key.
        /// </summary>
        public int ShortKey()
        {
            return (int)(Key ^ (Key >> 32));
        }

        public int KingSquare(int color)
        {
            foreach (int square in byType[PieceType.King] * byColor[color])
            {
                return square;
            }
            return ChessSquare.NoSquare;
        }

        public SquareSet OccupiedSquares()
        {
            return byColor[PieceColor.White] + byColor[PieceColor.Black];
        }

        private void Clear()
        {
            for (int s = 0; s < 64; s++)
            {
                squares[s] = Piece.Empty;
            }
            byColor[0] = byColor[1] = SquareSet.Empty;
            for (int t = 0; t < byType.Length; t++)
            {
                byType[t] = SquareSet.Empty;
            }
            castleRights = CastleRightFlags.None;
            SideToMove = PieceColor.White;
            EPSquare = ChessSquare.NoSquare;
            Rule50Counter = 0;
            fullMoveNumber = 1;
            Checkers = SquareSet.Empty;
            Key = 0;
            keyHistory.Clear();
        }

        /// <summary>
        /// Sets up the position of a FEN string: placement, side to move, castling rights, en
        /// passant square, halfmove clock and move number (the last two may be left out). The
        /// repetition history starts again from this position.
        /// </summary>
        public void FromFEN(string fen)
        {
            Clear();
            string[] fields = fen.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int file = 0;
            int rank = 7;
            foreach (char c in fields[0])
            {
                if (c == '/')
                {
                    file = 0;
                    rank--;
                }
                else if (c >= '1' && c <= '8')
                {
                    file += c - '0';
                }
                else
                {
                    PutPiece(Piece.FromChar(c), ChessSquare.Make(file, rank));
                    file++;
                }
            }
            SideToMove = fields.Length > 1 && fields[1] == "b" ? PieceColor.Black : PieceColor.White;
            if (fields.Length > 2)
            {
                foreach (char c in fields[2])
                {
                    switch (c)
                    {
                        case 'K': castleRights |= CastleRightFlags.WhiteShort; break;
                        case 'Q': castleRights |= CastleRightFlags.WhiteLong; break;
                        case 'k': castleRights |= CastleRightFlags.BlackShort; break;
                        case 'q': castleRights |= CastleRightFlags.BlackLong; break;
                    }
                }
            }
            if (fields.Length > 3 && fields[3] != "-")
            {
                EPSquare = ChessSquare.FromString(fields[3]);
            }
            if (fields.Length > 4)
            {
                Rule50Counter = int.Parse(fields[4]);
            }
            if (fields.Length > 5)
            {
                fullMoveNumber = int.Parse(fields[5]);
            }
            if (SideToMove == PieceColor.Black)
            {
                Key ^= sideKey;
            }
            Key ^= CastleKey(castleRights) ^ EPKey();
            Checkers = AttackersTo(KingSquare(SideToMove), OccupiedSquares()) * byColor[PieceColor.Opposite(SideToMove)];
            keyHistory.Add(Key);
        }

        public string ToFEN()
        {
            StringBuilder str = new StringBuilder(90);
            for (int rank = 7; rank >= 0; rank--)
            {
                int empty = 0;
                for (int file = 0; file < 8; file++)
                {
                    int piece = squares[ChessSquare.Make(file, rank)];
                    if (piece == Piece.Empty)
                    {
                        empty++;
                        continue;
                    }
                    if (empty > 0)
                    {
                        str.Append(empty);
                        empty = 0;
                    }
                    str.Append(Piece.ToChar(piece));
                }
                if (empty > 0)
                {
                    str.Append(empty);
                }
                if (rank > 0)
                {
                    str.Append('/');
                }
            }
            str.Append(SideToMove == PieceColor.White ? " w " : " b ");
            if (castleRights == CastleRightFlags.None)
            {
                str.Append('-');
            }
            if ((castleRights & CastleRightFlags.WhiteShort) != 0)
            {
                str.Append('K');
            }
            if ((castleRights & CastleRightFlags.WhiteLong) != 0)
            {
                str.Append('Q');
            }
            if ((castleRights & CastleRightFlags.BlackShort) != 0)
            {
                str.Append('k');
            }
            if ((castleRights & CastleRightFlags.BlackLong) != 0)
            {
                str.Append('q');
            }
            str.Append(' ');
            str.Append(ChessSquare.IsOK(EPSquare) ? ChessSquare.ToString(EPSquare) : "-");
            str.Append(' ');
            str.Append(Rule50Counter);
            str.Append(' ');
            str.Append(fullMoveNumber);
            return str.ToString();
        }

        private void PutPiece(int piece, int square)
        {
            squares[square] = piece;
            byColor[Piece.Color(piece)] += (SquareSet)(1UL << square);
            byType[Piece.Type(piece)] += (SquareSet)(1UL << square);
            Key ^= pieceKeys[piece * 64 + square];
        }

        private void RemovePiece(int square)
        {
            int piece = squares[square];
            squares[square] = Piece.Empty;
            byColor[Piece.Color(piece)] -= (SquareSet)(1UL << square);
            byType[Piece.Type(piece)] -= (SquareSet)(1UL << square);
            Key ^= pieceKeys[piece * 64 + square];
        }

        private void MovePiece(int from, int to)
        {
            int piece = squares[from];
            RemovePiece(from);
            PutPiece(piece, to);
        }

        private static ulong CastleKey(CastleRightFlags rights)
        {
            ulong key = 0;
            for (int i = 0; i < castleKeys.Length; i++)
            {
                if (((int)rights & (1 << i)) != 0)
                {
                    key ^= castleKeys[i];
                }
            }
            return key;
        }

        /// <summary>
        /// The en passant file enters the key only when a pawn of the side to move could take
        /// there, so positions that differ by a capture nobody can make still repeat.
        /// </summary>
        private ulong EPKey()
        {
            if (!ChessSquare.IsOK(EPSquare))
            {
                return 0;
            }
            SquareSet takers = SquareSet.PawnAttacks(PieceColor.Opposite(SideToMove), EPSquare) * byType[PieceType.Pawn] * byColor[SideToMove];
            return takers.IsEmpty() ? 0 : epKeys[ChessSquare.File(EPSquare)];
        }

        /// <summary>
        /// Pieces of both colors attacking a square, with the given occupancy blocking the
        /// sliders.
        /// </summary>
        private SquareSet AttackersTo(int square, SquareSet occupied)
        {
            SquareSet diagonal = byType[PieceType.Bishop] + byType[PieceType.Queen];
            SquareSet straight = byType[PieceType.Rook] + byType[PieceType.Queen];
            return (SquareSet.PawnAttacks(PieceColor.Black, square) * byType[PieceType.Pawn] * byColor[PieceColor.White])
                + (SquareSet.PawnAttacks(PieceColor.White, square) * byType[PieceType.Pawn] * byColor[PieceColor.Black])
                + (SquareSet.KnightAttacks(square) * byType[PieceType.Knight])
                + (SquareSet.KingAttacks(square) * byType[PieceType.King])
                + (occupied.BishopAttacks(square) * diagonal)
                + (occupied.RookAttacks(square) * straight);
        }

        private bool IsAttacked(int square, int byColorOf)
        {
            return !(AttackersTo(square, OccupiedSquares()) * byColor[byColorOf]).IsEmpty();
        }

        /// <summary>
        /// Makes a legal move and fills undo with what the move overwrites; for en passant the
        /// captured piece is the pawn taken beside the target square.
        /// </summary>
        public void DoMove(int move, UndoInfo undo)
        {
            int us = SideToMove;
            int them = PieceColor.Opposite(us);
            int from = Move.From(move);
            int to = Move.To(move);
            int piece = squares[from];

            undo.Capture = Piece.Empty;
            undo.CastleRights = castleRights;
            undo.EPSquare = EPSquare;
            undo.Checkers = Checkers;
            undo.Rule50Counter = Rule50Counter;

            Key ^= EPKey() ^ CastleKey(castleRights);
            if (Move.IsCastle(move))
            {
                int rank = ChessSquare.Rank(from);
                MovePiece(from, to);
                if (Move.IsShortCastle(move))
                {
                    MovePiece(ChessSquare.Make(7, rank), ChessSquare.Make(5, rank));
                }
                else
                {
                    MovePiece(ChessSquare.Make(0, rank), ChessSquare.Make(3, rank));
                }
            }
            else
            {
                int captureSquare = Move.IsEP(move) ? ChessSquare.Make(ChessSquare.File(to), ChessSquare.Rank(from)) : to;
                undo.Capture = squares[captureSquare];
                if (undo.Capture != Piece.Empty)
                {
                    RemovePiece(captureSquare);
                }
                MovePiece(from, to);
                if (Move.IsPromotion(move))
                {
                    RemovePiece(to);
                    PutPiece(Piece.Make(us, Move.Promotion(move)), to);
                }
            }

            if (Piece.Type(piece) == PieceType.Pawn || undo.Capture != Piece.Empty)
            {
                Rule50Counter = 0;
            }
            else
            {
                Rule50Counter++;
            }
            castleRights &= castleMask[from] & castleMask[to];
            EPSquare = Piece.Type(piece) == PieceType.Pawn && Math.Abs(to - from) == 16 ? (from + to) / 2 : ChessSquare.NoSquare;
            if (us == PieceColor.Black)
            {
                fullMoveNumber++;
            }
            SideToMove = them;
            Key ^= sideKey ^ CastleKey(castleRights) ^ EPKey();
            Checkers = AttackersTo(KingSquare(them), OccupiedSquares()) * byColor[us];
            keyHistory.Add(Key);
        }

        /// <summary>
        /// Takes back the move last made with DoMove, restoring the state kept in undo.
        /// </summary>
        public void UndoMove(int move, UndoInfo undo)
        {
            int us = PieceColor.Opposite(SideToMove);
            int from = Move.From(move);
            int to = Move.To(move);

            if (Move.IsCastle(move))
            {
                int rank = ChessSquare.Rank(from);
                MovePiece(to, from);
                if (Move.IsShortCastle(move))
                {
                    MovePiece(ChessSquare.Make(5, rank), ChessSquare.Make(7, rank));
                }
                else
                {
                    MovePiece(ChessSquare.Make(3, rank), ChessSquare.Make(0, rank));
                }
            }
            else
            {
                if (Move.IsPromotion(move))
                {
                    RemovePiece(to);
                    PutPiece(Piece.Make(us, PieceType.Pawn), to);
                }
                MovePiece(to, from);
                if (undo.Capture != Piece.Empty)
                {
                    PutPiece(undo.Capture, Move.IsEP(move) ? ChessSquare.Make(ChessSquare.File(to), ChessSquare.Rank(from)) : to);
                }
            }

            SideToMove = us;
            if (us == PieceColor.Black)
            {
                fullMoveNumber--;
            }
            castleRights = undo.CastleRights;
            EPSquare = undo.EPSquare;
            Checkers = undo.Checkers;
            Rule50Counter = undo.Rule50Counter;
            keyHistory.RemoveAt(keyHistory.Count - 1);
            Key = keyHistory[keyHistory.Count - 1];
        }

        /// <summary>
        /// All legal moves in a new list, so the result can be enumerated more than once. A
        /// promotion gives one move per piece (knight, bishop, rook, queen); castling moves the
        /// king to the g or c file.
        /// </summary>
        public IEnumerable<int> LegalMoves()
        {
            int us = SideToMove;
            int them = PieceColor.Opposite(us);
            SquareSet own = byColor[us];
            SquareSet occupied = OccupiedSquares();
            List<int> moves = new List<int>();

            foreach (int from in own)
            {
                SquareSet targets;
                switch (Piece.Type(squares[from]))
                {
                    case PieceType.Pawn:
                        int step = us == PieceColor.White ? 8 : -8;
                        int startRank = us == PieceColor.White ? 1 : 6;
                        targets = SquareSet.PawnAttacks(us, from) * byColor[them];
                        if (squares[from + step] == Piece.Empty)
                        {
                            targets.Add(from + step);
                            if (ChessSquare.Rank(from) == startRank && squares[from + 2 * step] == Piece.Empty)
                            {
                                targets.Add(from + 2 * step);
                            }
                        }
                        foreach (int to in targets)
                        {
                            if (ChessSquare.Rank(to) == 0 || ChessSquare.Rank(to) == 7)
                            {
                                for (int promotion = PieceType.Knight; promotion <= PieceType.Queen; promotion++)
                                {
                                    moves.Add(Move.MakePromotion(from, to, promotion));
                                }
                            }
                            else
                            {
                                moves.Add(Move.Make(from, to));
                            }
                        }
                        if (ChessSquare.IsOK(EPSquare) && SquareSet.PawnAttacks(us, from).Contains(EPSquare))
                        {
                            moves.Add(Move.MakeEP(from, EPSquare));
                        }
                        continue;
                    case PieceType.Knight:
                        targets = SquareSet.KnightAttacks(from);
                        break;
                    case PieceType.Bishop:
                        targets = occupied.BishopAttacks(from);
                        break;
                    case PieceType.Rook:
                        targets = occupied.RookAttacks(from);
                        break;
                    case PieceType.Queen:
                        targets = occupied.QueenAttacks(from);
                        break;
                    default:
                        targets = SquareSet.KingAttacks(from);
                        break;
                }
                foreach (int to in targets - own)
                {
                    moves.Add(Move.Make(from, to));
                }
            }

            // Castling needs the right, the rook in its corner, empty squares between, and a
            // king that is not in check and does not pass an attacked square; the target square
            // is tested with the other moves below.
            if (Checkers.IsEmpty())
            {
                int kingFrom = us == PieceColor.White ? 4 : 60; // e1 or e8
                CastleRightFlags shortRight = us == PieceColor.White ? CastleRightFlags.WhiteShort : CastleRightFlags.BlackShort;
                CastleRightFlags longRight = us == PieceColor.White ? CastleRightFlags.WhiteLong : CastleRightFlags.BlackLong;
                int rook = Piece.Make(us, PieceType.Rook);
                if ((castleRights & shortRight) != 0 && squares[kingFrom + 3] == rook
                    && squares[kingFrom + 1] == Piece.Empty && squares[kingFrom + 2] == Piece.Empty
                    && !IsAttacked(kingFrom + 1, them))
                {
                    moves.Add(Move.MakeCastle(kingFrom, kingFrom + 2));
                }
                if ((castleRights & longRight) != 0 && squares[kingFrom - 4] == rook
                    && squares[kingFrom - 1] == Piece.Empty && squares[kingFrom - 2] == Piece.Empty && squares[kingFrom - 3] == Piece.Empty
                    && !IsAttacked(kingFrom - 1, them))
                {
                    moves.Add(Move.MakeCastle(kingFrom, kingFrom - 2));
                }
            }

            return moves.Where(IsLegal).ToList();
        }

        /// <summary>
        /// A pseudo-legal move is legal when the own king is not attacked afterwards. The
        /// position after the move is looked at through its occupancy only: the captured piece
        /// (beside the target for en passant) no longer attacks.
        /// </summary>
        private bool IsLegal(int move)
        {
            int from = Move.From(move);
            int to = Move.To(move);
            int them = PieceColor.Opposite(SideToMove);
            SquareSet occupied = OccupiedSquares();
            SquareSet enemies = byColor[them];
            occupied.Remove(from);
            occupied.Add(to);
            enemies.Remove(to);
            if (Move.IsEP(move))
            {
                int captureSquare = ChessSquare.Make(ChessSquare.File(to), ChessSquare.Rank(from));
                occupied.Remove(captureSquare);
                enemies.Remove(captureSquare);
            }
            int kingSquare = Piece.Type(squares[from]) == PieceType.King ? to : KingSquare(SideToMove);
            return (AttackersTo(kingSquare, occupied) * enemies).IsEmpty();
        }

        public IEnumerable<int> LegalMovesFrom(int square)
        {
            return LegalMoves().Where(m => Move.From(m) == square).ToList();
        }

        /// <summary>
        /// Legal moves of the side to move by pieces of the given type that land on the square.
        /// </summary>
        public IEnumerable<int> LegalMovesTo(int pieceType, int square)
        {
            return LegalMoves().Where(m => Move.To(m) == square && Piece.Type(squares[Move.From(m)]) == pieceType).ToList();
        }

        public bool MoveIsCheck(int move)
        {
            UndoInfo undo = new UndoInfo();
            DoMove(move, undo);
            bool check = !Checkers.IsEmpty();
            UndoMove(move, undo);
            return check;
        }

        public bool MoveIsMate(int move)
        {
            UndoInfo undo = new UndoInfo();
            DoMove(move, undo);
            bool mate = IsCheckmate();
            UndoMove(move, undo);
            return mate;
        }

        public bool IsCheckmate()
        {
            return !Checkers.IsEmpty() && !LegalMoves().Any();
        }

        public bool IsStalemate()
        {
            return Checkers.IsEmpty() && !LegalMoves().Any();
        }

        /// <summary>
        /// No mate is possible: king against king, king and one minor piece against king, or
        /// kings and bishops all on squares of one color.
        /// </summary>
        public bool IsMaterialDraw()
        {
            if (!(byType[PieceType.Pawn] + byType[PieceType.Rook] + byType[PieceType.Queen]).IsEmpty())
            {
                return false;
            }
            SquareSet minors = byType[PieceType.Knight] + byType[PieceType.Bishop];
            if (minors.Count <= 1)
            {
                return true;
            }
            SquareSet darkSquares = 0xAA55AA55AA55AA55UL;
            SquareSet bishops = byType[PieceType.Bishop];
            return byType[PieceType.Knight].IsEmpty() && (bishops <= darkSquares || (bishops * darkSquares).IsEmpty());
        }

        /// <summary>
        /// The current position stood twice before with the same side to move, counting only
        /// positions since the last capture or pawn move.
        /// </summary>
        public bool IsRepetitionDraw()
        {
            int count = 1;
            int last = keyHistory.Count - 1;
            int first = Math.Max(0, last - Rule50Counter);
            for (int i = last - 2; i >= first; i -= 2)
            {
                if (keyHistory[i] == Key)
                {
                    count++;
                }
            }
            return count >= 3;
        }

        public bool IsRule50Draw()
        {
            return Rule50Counter >= 100;
        }

        public bool IsTerminal()
        {
            return IsCheckmate() || IsStalemate() || IsMaterialDraw() || IsRepetitionDraw() || IsRule50Draw();
        }
    }
}
