/*
 * Plays whole games on TimedGame and checks that each move's coordinate and algebraic forms match,
 * that the final position ends the game, and that the game's outputs list the moves. The second
 * test checks that stepping to the start and back, a save and load, and a board built from FEN all
 * give the same position and hash key.
 */
using Chess;
using Xunit;

namespace Chess.Tests
{
    public class GameTests
    {
        [Fact]
        public void ShortGameEndsInMateWithSanAndUci()
        {
            var game = new TimedGame();
            // The two arrays pair by index: uci[i] and san[i] are the same move.
            string[] uci = { "e2e4", "e7e5", "g1f3", "b8c6", "f1c4", "c6d4", "f3e5", "d8g5", "e5f7", "g5g2", "h1f1", "g2e4", "c4e2", "d4f3" };
            string[] san = { "e4", "e5", "Nf3", "Nc6", "Bc4", "Nd4", "Nxe5", "Qg5", "Nxf7", "Qxg2", "Rf1", "Qxe4+", "Be2", "Nf3#" };
            for (int i = 0; i < uci.Length; i++)
            {
                int move = Move.FromUCI(uci[i], game.Board);
                Assert.True(game.IsLegalMove(move), uci[i]);
                // SAN is taken before DoMove because it describes the move in the position it is
                // played from.
                Assert.Equal(san[i], Move.ToSAN(move, game.Board));
                game.DoMove(move);
                Assert.Equal(uci[i], game.LastMove().ToUCI());
            }

            Assert.True(game.Board.IsCheckmate());
            Assert.True(game.Board.IsTerminal());
            // ToUCI gives the start position's FEN followed by all the moves played.
            Assert.Equal("position fen rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1 moves " + string.Join(" ", uci), game.ToUCI());
            Assert.Contains("1. e4 e5 2. Nf3 Nc6 3. Bc4 Nd4 4. Nxe5 Qg5 5. Nxf7 Qxg2 6. Rf1 Qxe4+ 7. Be2\nNf3# *\n", game.ToPGN());
            // Captures in the order they happened: Nxe5 and Nxf7 take black pawns, Qxg2 and Qxe4+
            // take white ones.
            Assert.Equal(new[] { Piece.BP, Piece.BP, Piece.WP, Piece.WP }, game.CapturedPieces);
        }

        [Fact]
        public void StepsAndSavesRestoreExactPositionAndKey()
        {
            var game = new TimedGame();
            // The line includes an underpromotion to a knight on a8 and a white short castle.
            foreach (var m in new[] { "e2e4", "d7d5", "e4d5", "g8f6", "f1b5", "c7c6", "d5c6", "d8a5", "c6b7", "a5b5", "b7a8n", "e7e5", "g1f3", "f8d6", "e1g1" })
            {
                game.DoUCIMove(m);
            }
            string fen = game.Board.ToFEN();
            ulong key = game.Board.Key;
            Assert.Equal("Nnb1k2r/p4ppp/3b1n2/1q2p3/8/5N2/PPPP1PPP/RNBQ1RK1 b k - 3 8", fen);

            game.ToBeginning();
            Assert.Equal("rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR w KQkq - 0 1", game.Board.ToFEN());
            // At the start the key must equal a new game's, so the key depends only on the
            // position.
            Assert.Equal(new Game().Board.Key, game.Board.Key);
            Assert.Empty(game.CapturedPieces);
            game.ToEnd();
            Assert.Equal(fen, game.Board.ToFEN());
            Assert.Equal(key, game.Board.Key);
            // Five captures: pawns on d5, c6 and b7, the bishop on b5 and the rook on a8.
            Assert.Equal(5, game.CapturedPieces.Count);

            var loaded = TimedGame.FromSaveString(game.ToSaveString());
            Assert.Equal(fen, loaded.Board.ToFEN());
            Assert.Equal(key, loaded.Board.Key);

            var fresh = new Board();
            fresh.FromFEN(fen);
            // The key built from FEN matches the one kept move by move.
            Assert.Equal(key, fresh.Key);
            Assert.Equal(fresh.ShortKey(), game.Board.ShortKey());
        }
    }
}
