/*
 * Checks the board's chess rules: move generation, castling rights, en passant, promotion, checks
 * and pins, and each way a game ends. Perft plays every legal move to a given depth on one board
 * and undoes each one. It counts the positions reached, and at each one compares the key kept move
 * by move with a key built from the FEN. The theory then checks the count and that the board's FEN
 * and key are back to the start. The other tests build positions from FEN and look at the FEN, SAN
 * and UCI strings after moves and after StepBackward.
 */
using System.Linq;
using Chess;
using Xunit;

namespace Chess.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Counts the leaf positions at the given depth; every DoMove is paired with UndoMove on
        /// the same UndoInfo, so the board is left as it was.
        /// </summary>
        private static long Perft(Board board, int depth)
        {
            if (depth == 0)
            {
                // The incremental key must equal the key built from scratch for the same position.
                var fresh = new Board();
                fresh.FromFEN(board.ToFEN());
                Assert.Equal(fresh.Key, board.Key);
                return 1;
            }
            long nodes = 0;
            foreach (int move in board.LegalMoves())
            {
                var undo = new UndoInfo();
                board.DoMove(move, undo);
                nodes += Perft(board, depth - 1);
                board.UndoMove(move, undo);
            }
            return nodes;
        }

        /// <summary>
        /// Each case gives a FEN, a depth and the number of leaf positions expected at that depth.
        /// </summary>
        [Theory]
        [InlineData("rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1", 3, 8902)]
        [InlineData("r3k2r/p1ppqpb1/bn2pnp1/3PN3/1p2P3/2N2Q1p/PPPBBPPP/R3K2R w KQkq - 0 1", 2, 2039)]
        [InlineData("8/2p5/3p4/KP5r/1R3p1k/8/4P1P1/8 w - - 0 1", 3, 2812)]
        [InlineData("r3k2r/Pppp1ppp/1b3nbN/nP6/BBP1P3/q4N2/Pp1P2PP/R2Q1RK1 w kq - 0 1", 2, 264)]
        public void PerftCountsMatchAndBoardIsRestored(string fen, int depth, long expected)
        {
            var game = new Game(fen);
            ulong key = game.Board.Key;
            Assert.Equal(expected, Perft(game.Board, depth));
            // After the search the FEN and key must be exactly the starting ones, so no undo lost
            // state.
            Assert.Equal(fen, game.Board.ToFEN());
            Assert.Equal(key, game.Board.Key);
        }

        [Fact]
        public void CastlingRightsAreLostAndKept()
        {
            var game = new Game("r3k2r/8/8/8/8/8/6b1/R3K2R w KQkq - 0 1");
            // The bishop on g2 covers f1, so White may castle long only.
            Assert.Contains(Move.MakeCastle(4, 2), game.Board.LegalMovesFrom(4));
            Assert.DoesNotContain(Move.MakeCastle(4, 6), game.Board.LegalMovesFrom(4));
            // A rook leaving its corner, or taken there, loses that castle right only.
            game.DoUCIMove("h1h8");
            Assert.Equal("r3k2R/8/8/8/8/8/6b1/R3K3 b Qq - 0 1", game.Board.ToFEN());
            game.StepBackward();
            game.DoUCIMove("e1e2");
            // The king's move drops both white rights, and the halfmove clock goes to 1 for a
            // quiet move.
            Assert.Equal("r3k2r/8/8/8/8/8/4K1b1/R6R b kq - 1 1", game.Board.ToFEN());
            Assert.Equal("O-O-O", Move.ToSAN(Move.MakeCastle(60, 58), game.Board));
            game.DoUCIMove("e8c8");
            // After black's long castle no rights remain, the clock is 2 and the full-move number
            // goes to 2.
            Assert.Equal("2kr3r/8/8/8/8/8/4K1b1/R6R w - - 2 2", game.Board.ToFEN());
        }

        [Fact]
        public void EnPassantTakesThePawnBesideTheTarget()
        {
            var game = new Game("4k3/5p2/8/4P3/8/8/8/4K3 b - - 0 1");
            game.DoUCIMove("f7f5");
            string before = game.Board.ToFEN();
            // The double push sets f6 as the en passant target square.
            Assert.Equal("4k3/8/8/4Pp2/8/8/8/4K3 w - f6 0 2", before);
            int ep = Move.MakeEP(ChessSquare.FromString("e5"), ChessSquare.FromString("f6"));
            // FromUCI turns the plain e5f6 into the en passant move, since the board shows the
            // target.
            Assert.Equal(ep, Move.FromUCI("e5f6", game.Board));
            Assert.Contains(ep, game.Board.LegalMovesFrom(ChessSquare.FromString("e5")));
            Assert.Equal("exf6", Move.ToSAN(ep, game.Board));

            game.DoMove(ep);
            // The captured piece is the black pawn from f5, though the target square f6 was empty.
            Assert.Equal(Piece.BP, game.LastMoveCapturedPiece());
            Assert.Equal(new[] { Piece.BP }, game.CapturedPieces);
            Assert.Equal("4k3/8/5P2/8/8/8/8/4K3 b - - 0 2", game.Board.ToFEN());
            game.StepBackward();
            Assert.Equal(before, game.Board.ToFEN());
        }

        [Fact]
        public void PromotionOffersFourPieces()
        {
            var game = new Game("3r3k/4P3/8/8/8/8/8/K7 w - - 0 1");
            int e7 = ChessSquare.FromString("e7");
            var pushes = game.Board.LegalMovesFrom(e7).Where(m => m.To() == ChessSquare.FromString("e8")).ToList();
            // Both the push to e8 and the capture on d8 come in four promotion pieces, 8 moves in
            // all.
            Assert.Equal(new[] { PieceType.Knight, PieceType.Bishop, PieceType.Rook, PieceType.Queen }, pushes.Select(Move.Promotion).OrderBy(t => t));
            // Rook and queen on e8 check the h8 king along the empty back rank, so only their SAN
            // has +.
            Assert.Equal(new[] { "e8=N", "e8=B", "e8=R+", "e8=Q+" }, pushes.OrderBy(Move.Promotion).Select(m => Move.ToSAN(m, game.Board)));
            Assert.Equal(8, game.Board.LegalMovesFrom(e7).Count());

            game.DoMove(Move.MakePromotion(e7, ChessSquare.FromString("d8"), PieceType.Rook));
            Assert.Equal("3R3k/8/8/8/8/8/8/K7 b - - 0 1", game.Board.ToFEN());
            Assert.Equal("e7d8r", game.LastMove().ToUCI());
            game.StepBackward();
            Assert.Equal(Piece.WP, game.PieceOn(e7));
            Assert.Equal(Piece.BR, game.PieceOn(ChessSquare.FromString("d8")));
        }

        [Fact]
        public void ChecksAndPinsLimitLegalMoves()
        {
            var pinned = new Game("4k3/8/8/8/1b6/8/3N4/4K3 w - - 0 1");
            // The bishop on b4 pins the knight on d2 to the king on e1 along the diagonal, so the
            // knight has no moves.
            Assert.Empty(pinned.Board.LegalMovesFrom(ChessSquare.FromString("d2")));

            var check = new Game("4k3/4r3/8/8/8/8/3N4/R3K3 w Q - 0 1");
            Assert.Equal(new[] { ChessSquare.FromString("e7") }, check.Board.Checkers);
            Assert.Equal(ChessSquare.FromString("e1"), check.Board.KingSquare(PieceColor.White));
            var uci = check.Board.LegalMoves().Select(m => m.ToUCI()).OrderBy(s => s);
            // In check from the e-file rook, the legal moves are the knight's block on e4 and
            // three king moves. The a1 rook has none, and castling is ruled out.
            Assert.Equal(new[] { "d2e4", "e1d1", "e1f1", "e1f2" }, uci);
        }

        [Fact]
        public void CheckmateAndStalemateEndTheGame()
        {
            var game = new Game("7k/8/6K1/8/8/8/8/5Q2 w - - 0 1");
            int stalemating = Move.FromUCI("f1f7", game.Board);
            // Qf7 takes every square from the h8 king without giving check, so it is stalemate,
            // not mate.
            Assert.False(game.Board.MoveIsMate(stalemating));
            Assert.Equal("Qf7", Move.ToSAN(stalemating, game.Board));
            game.DoMove(stalemating);
            Assert.True(game.Board.IsStalemate());
            Assert.False(game.Board.IsCheckmate());
            Assert.True(game.Board.IsTerminal());

            game.StepBackward();
            // From f8 the queen checks along the back rank, and with g7 and h7 covered by the king
            // that is mate.
            Assert.Equal("Qf8#", Move.ToSAN(Move.FromUCI("f1f8", game.Board), game.Board));
            game.DoUCIMove("f1f8");
            Assert.True(game.Board.IsCheckmate());
            Assert.False(game.Board.IsStalemate());
        }

        [Fact]
        public void ThreefoldRepetitionCountsOnlyRepeatedPositions()
        {
            var game = new Game();
            var shuffle = new[] { "g1f3", "g8f6", "f3g1", "f6g8" };
            // Knights go out and back, so the start position comes back after 4 and 8 moves. The
            // first 7 moves reach it only twice, so none may be a draw.
            foreach (var m in shuffle.Concat(shuffle.Take(3)))
            {
                game.DoUCIMove(m);
                Assert.False(game.Board.IsRepetitionDraw());
            }
            game.DoUCIMove("f6g8");
            // The eighth move makes the third occurrence.
            Assert.True(game.Board.IsRepetitionDraw());
            Assert.True(game.Board.IsTerminal());
            game.StepBackward();
            Assert.False(game.Board.IsRepetitionDraw());
        }

        [Fact]
        public void FiftyMoveRuleNeedsAHundredQuietPlies()
        {
            var game = new Game("4k3/8/8/8/8/8/1p6/R3K3 w - - 98 80");
            game.DoUCIMove("a1a2");
            // The clock starts at 98, so after one quiet move it is 99 and no draw.
            Assert.False(game.Board.IsRule50Draw());
            game.DoUCIMove("e8d8");
            Assert.Equal(100, game.Board.Rule50Counter);
            Assert.True(game.Board.IsRule50Draw());
            Assert.True(game.Board.IsTerminal());
            game.StepBackward();
            game.DoUCIMove("b2b1q");
            // A pawn move resets the clock to 0.
            Assert.Equal(0, game.Board.Rule50Counter);
        }

        /// <summary>
        /// Bare kings, king and knight, and bishops on squares of one colour (c1 and g1 are both
        /// dark) are drawn. Bishops on opposite colours, two knights, a pawn or a rook are not.
        /// </summary>
        [Theory]
        [InlineData("4k3/8/8/8/8/8/8/4K3 w - - 0 1", true)]
        [InlineData("4k3/8/8/8/8/8/8/2N1K3 w - - 0 1", true)]
        [InlineData("4k3/8/8/8/8/8/8/2B1K1b1 w - - 0 1", true)]
        [InlineData("4k3/8/8/8/8/8/8/2B1Kb2 w - - 0 1", false)]
        [InlineData("4k3/8/8/8/8/8/8/1NN1K3 w - - 0 1", false)]
        [InlineData("4k3/8/8/8/8/8/4P3/4K3 w - - 0 1", false)]
        [InlineData("4k3/8/8/8/8/8/8/R3K3 w - - 0 1", false)]
        public void InsufficientMaterialIsADraw(string fen, bool draw)
        {
            var board = new Game(fen).Board;
            Assert.Equal(draw, board.IsMaterialDraw());
            // IsTerminal must agree with the material check in every case.
            Assert.Equal(draw, board.IsTerminal());
        }
    }
}
