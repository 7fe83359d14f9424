/*
 * Packs a move into one int: bits 0–5 hold the destination square, bits 6–11 the origin, bits
 * 12–14 the promotion piece type, bit 15 the en passant flag and bit 16 the castle flag. Helpers
 * build and split this value, check it, and turn it into and out of UCI text and SAN. Parsing UCI
 * and writing SAN both need the board as it is before the move, because the flags, captures and
 * disambiguation are read from it.
 */
using System;
using System.Linq;
using System.Text;

namespace Chess
{
    public static class Move
    {
        public const int MoveNone = 0; //Must be zero!

        public static int Make(int from, int to)
        {
            // Example: from 12, to 28 gives 28 | (12 << 6) = 28 + 768 = 796.
            return to | (from << 6);
        }

        public static int MakeEP(int from, int to)
        {
            return Make(from, to) | (1 << 15);
        }

        public static int MakePromotion(int from, int to, int promotion)
        {
            return Make(from, to) | (promotion << 12);
        }

        public static int MakeCastle(int from, int to)
        {
            // 2 << 15 is bit 16, so the castle flag never overlaps the en passant bit.
            return Make(from, to) | (2 << 15);
        }

        public static int From(this int move)
        {
            return (move >> 6) & 63;
        }

        public static int To(this int move)
        {
            return move & 63;
        }

        /// <summary>
        /// Three bits give 0–7; 0 (PieceTypeNone) means no promotion.
        /// </summary>
        public static int Promotion(int move)
        {
            return (move >> 12) & 7;
        }

        public static bool IsPromotion(int move)
        {
            return Promotion(move) != PieceType.PieceTypeNone;
        }

        public static bool IsEP(int move)
        {
            return (move & (1 << 15)) != 0;
        }

        public static bool IsCastle(this int move)
        {
            return (move & (2 << 15)) != 0;
        }

        /// <summary>
        /// Short and long castles are told apart only by whether the king's destination index is
        /// above or below its origin.
        /// </summary>
        public static bool IsShortCastle(int move)
        {
            return IsCastle(move) && To(move) > From(move);
        }

        public static bool IsLongCastle(int move)
        {
            return IsCastle(move) && From(move) > To(move);
        }

        public static string ToUCI(this int move)
        {
            StringBuilder str = new StringBuilder();
            str.Append(ChessSquare.ToString(From(move)));
            str.Append(ChessSquare.ToString(To(move)));
            if (IsPromotion(move))
            {
                str.Append(PieceType.ToChar(Promotion(move)));
            }
            return str.ToString();
        }

        /// <summary>
        /// Strings under four characters give MoveNone. A fifth character is read as a promotion
        /// piece, as in "e7e8q". Otherwise the board decides the flags: a king moving two squares
        /// by index is a castle, and a pawn landing on EPSquare is en passant, so this must run
        /// before the move is made.
        /// </summary>
        public static int FromUCI(string moveString, Board board)
        {
            if (moveString.Length < 4)
            {
                return MoveNone;
            }
            int from = ChessSquare.FromString(moveString.Substring(0, 2));
            int to = ChessSquare.FromString(moveString.Substring(2, 2));
            if (moveString.Length >= 5)
            {
                int promotion = PieceType.FromChar(moveString[4]);
                if (promotion != PieceType.PieceTypeNone)
                {
                    return MakePromotion(from, to, promotion);
                }
            }
            if (Piece.Type(board[from]) == PieceType.King && Math.Abs(from - to) == 2)
            {
                return Move.MakeCastle(from, to);
            }
            else if (Piece.Type(board[from]) == PieceType.Pawn && to == board.EPSquare)
            {
                return Move.MakeEP(from, to);
            }
            return Move.Make(from, to);
        }

        /// <summary>
        /// board must hold the position before the move. A pawn move that changes file is written
        /// as a capture, which also covers en passant where the target square is empty.
        /// </summary>
        public static string ToSAN(int move, Board board)
        {
            StringBuilder str = new StringBuilder(10);
            if (IsLongCastle(move))
            {
                str.Append("O-O-O");
            }
            else if (IsShortCastle(move))
            {
                str.Append("O-O");
            }
            else
            {
                int from = Move.From(move);
                int to = Move.To(move);
                int piece = board[from];
                if (Piece.Type(piece) == PieceType.Pawn)
                {
                    if (ChessSquare.File(from) != ChessSquare.File(to))
                    {
                        str.Append(ChessSquare.FileToChar(ChessSquare.File(from)));
                        str.Append('x');
                    }
                    str.Append(ChessSquare.ToString(to));
                    if (IsPromotion(move))
                    {
                        str.Append('=');
                        str.Append(char.ToUpper(PieceType.ToChar(Promotion(move))));
                    }
                }
                else
                {
                    str.Append(char.ToUpper(Piece.ToChar(piece)));
                    // When several pieces of this type can legally reach the square, the origin's
                    // file is added if no other candidate shares it, else its rank, else the full
                    // square.
                    var legalMovesTo = board.LegalMovesTo(Piece.Type(piece), to);
                    if (legalMovesTo.Count() > 1)
                    {
                        int fromFile = ChessSquare.File(Move.From(move));
                        int fromRank = ChessSquare.Rank(Move.From(move));
                        if (legalMovesTo.All(m => m == move || ChessSquare.File(From(m)) != fromFile))
                        {
                            str.Append(ChessSquare.FileToChar(fromFile));
                        }
                        else if (legalMovesTo.All(m => m == move || ChessSquare.Rank(From(m)) != fromRank))
                        {
                            str.Append(ChessSquare.RankToChar(fromRank));
                        }
                        else
                        {
                            str.Append(ChessSquare.ToString(from));
                        }
                    }
                    if (board[to] != Piece.Empty)
                    {
                        str.Append('x');
                    }
                    str.Append(ChessSquare.ToString(to));
                }
            }
            // Mate is tested first so a mating move gets '#' and never also '+'.
            if (board.MoveIsMate(move))
            {
                str.Append('#');
            }
            else if (board.MoveIsCheck(move))
            {
                str.Append('+');
            }
            return str.ToString();
        }

        /// <summary>
        /// Rejects squares that fail ChessSquare.IsOK, promotion to pawn, king or the unused value
        /// 7, a promotion combined with a castle or en passant flag, and both flags set together.
        /// </summary>
        public static bool IsOK(int move)
        {
            if (!ChessSquare.IsOK(From(move)))
            {
                return false;
            }
            if (!ChessSquare.IsOK(To(move)))
            {
                return false;
            }
            if (Promotion(move) == PieceType.Pawn || Promotion(move) == PieceType.King || Promotion(move) == 7)
            {
                return false;
            }
            if ((Promotion(move) != PieceType.PieceTypeNone) && (IsCastle(move) || IsEP(move)))
            {
                return false;
            }
            if (IsCastle(move) && IsEP(move))
            {
                return false;
            }
            return true;
        }
    }
}
