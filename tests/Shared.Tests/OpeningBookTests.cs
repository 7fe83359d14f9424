/*
 * Tests the opening library. From the start position and after e2e4, the move it finds and every
 * candidate above 0.04 are legal moves. After the reply g8h6 it finds 0 and no candidates, and
 * with 5 as the second argument it finds 0 even at the start.
 */
using System.Linq;
using Chess;
using IXTADOR.IxneLio.Shared;
using Xunit;

namespace Shared.Tests
{
    public class OpeningBookTests
    {
        [Fact]
        public void BookAnswersLegalMovesInTheOpeningAndNothingOutOfIt()
        {
            var game = new TimedGame();
            Assert.Contains(OpeningLibrary.FindBookMove(game, 12), game.Board.LegalMoves());
            Assert.All(OpeningLibrary.BookMoves(game, 0.04f), m => Assert.Contains(m, game.Board.LegalMoves()));

            game.DoUCIMove("e2e4");
            var reply = OpeningLibrary.FindBookMove(game, 20);
            Assert.Contains(reply, game.Board.LegalMoves());

            game.DoUCIMove("g8h6");
            // A result of 0 means no book move.
            Assert.Equal(0, OpeningLibrary.FindBookMove(game, 20));
            Assert.Empty(OpeningLibrary.BookMoves(game, 0.04f));
        }

        [Fact]
        public void YoungOpponentsLeaveTheBookEarly()
        {
            var game = new TimedGame();
            Assert.Equal(0, OpeningLibrary.FindBookMove(game, 5));
        }
    }
}
