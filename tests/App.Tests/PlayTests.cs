/*
 * Plays games against the computer on the shared app, reading the live game through
 * BoardController.Instance and tapping board squares by pixel position. StartGame goes home, opens
 * the choose-age level screen, starts a game and waits until the child is to move. The tests then
 * resign, undo, step through the tutorial, buy the magnometer, or end a game with the debug win.
 * Each test goes back home at the end so the next one starts from the home screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Chess;
using Cirrious.CrossCore;
using Android.Support.V4.App;
using IXTADOR.IxneLio.Android.Views;
using IXTADOR.IxneLio.Android.Views.Chessboard;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xamarin.InAppBilling;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class PlayTests
    {
        private readonly AppFixture app;

        public PlayTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Read anew on every use, so it follows whichever game the board controller holds at that
        /// moment.
        /// </summary>
        TimedGame Game => BoardController.Instance.game;

        /// <summary>
        /// Opens the level screen from home (resigning a game left running) and starts a game.
        /// </summary>
        void StartGame()
        {
            app.Home();
            app.Host.Tap("btn_homeView_playMe");
            app.Host.Tap("btn_playMe_chooseMyAge");
            // An alert may come up over the level screen first; it is confirmed before Play is
            // tapped.
            if (app.Host.Screen().Contains("AlertView"))
                app.Host.Tap("btn_alertView_ok");
            app.Host.Tap("btn_chooseMyAge_play");
            WaitForTheChildsTurn();
        }

        void WaitForTheChildsTurn()
        {
            // Polls up to 100 times at 100 ms, about 10 seconds, while the computer is to move.
            // The assertion fails if it is still the computer's turn after that.
            for (int i = 0; i < 100 && Game.SideToMove() == Game.ComputerColor; i++)
            {
                Thread.Sleep(100);
                app.Host.Pump();
            }
            Assert.NotEqual(Game.ComputerColor, Game.SideToMove());
        }

        /// <summary>
        /// Touches the square on the board as a finger would: the board is turned when the computer plays White.
        /// </summary>
        void TouchSquare(int square)
        {
            // Reads the board's pixel width from the dump line "#boardView BoardView <width>x...".
            // A width of 800 gives 100-pixel squares.
            var size = Regex.Match(app.Host.Screen(), @"#boardView BoardView (\d+)x").Groups[1].Value;
            float squareSize = int.Parse(size, CultureInfo.InvariantCulture) / 8f;
            // When the computer plays White the board is shown rotated, so square indices are
            // mirrored: square 12 is drawn where 51 would be.
            int shown = Game.ComputerColor == PieceColor.White ? 63 - square : square;
            // Taps the centre of the square, with rank 0 at the bottom row. With 100-pixel
            // squares, file 3 and rank 1 give x = 350 and y = 650.
            app.Host.Tap("boardView", (ChessSquare.File(shown) + 0.5f) * squareSize, (7 - ChessSquare.Rank(shown) + 0.5f) * squareSize);
        }

        void PlayAMove()
        {
            // Promotions and castling are skipped, so a tap on the from-square and a tap on the
            // to-square make the whole move.
            var move = Game.Board.LegalMoves().First(m => !Move.IsPromotion(m) && !Move.IsCastle(m));
            TouchSquare(Move.From(move));
            TouchSquare(Move.To(move));
        }

        void Resign()
        {
            app.Host.Tap("btn_game_options");
            app.Host.Tap("btn_gameOptionsDialog_resign");
        }

        [Fact]
        public void AGameAgainstTheComputerEndsOnTheLoseScreenWhenTheChildResigns()
        {
            StartGame();
            var ply = Game.CurrentPly;

            PlayAMove();
            WaitForTheChildsTurn();

            // Two plies later: the child's move and the computer's reply.
            Assert.Equal(ply + 2, Game.CurrentPly);
            Assert.Contains("#tv_game_prompt TextView \"Your turn\"", app.Host.Screen());

            Resign();
            Assert.Contains("GameOverResultView", app.Host.Screen());
            app.Host.Tap("ok_button");

            var screen = app.Host.Screen();
            Assert.Contains("LoseView", screen);
            Assert.Contains("#btn_loose_playNew", screen);
            Assert.Empty(app.Host.Errors);
            app.Home();
        }

        // Lost games count toward the trainer prompt, which comes up over the lose screen on every
        // third loss.
        [Fact]
        public void EveryThirdLostGameEndsWithTheTrainerPrompt()
        {
            // Plays at most three lost games, stopping early if the prompt is already up. Losses
            // counted by earlier tests can bring it sooner.
            for (int i = 0; i < 3 && !app.Host.Screen().Contains("RallaraTrainerPromptView"); i++)
            {
                StartGame();
                Resign();
                app.Host.Tap("ok_button");
            }

            // The dump lists the prompt right after LoseView, that is, over the lose screen.
            Assert.Contains("LoseView, RallaraTrainerPromptView", app.Host.Screen());
            app.Host.Tap("View_RallaraTrainerPromptSection_NegativeButton");
            Assert.DoesNotContain("RallaraTrainerPromptView", app.Host.Screen());
            Assert.Empty(app.Host.Errors);
            app.Home();
        }

        [Fact]
        public void UndoWithoutBrainPowerAsksFirstThenTakesBackTheMoveAndTheReply()
        {
            // Emptying the wallet leaves no brain power, so the undo has to ask first.
            Mvx.Resolve<IUserWalletStore>().Clear();
            StartGame();
            var ply = Game.CurrentPly;
            PlayAMove();
            WaitForTheChildsTurn();

            app.Host.Tap("undo_badge");
            Assert.Contains("#message TextView \"Undo takes back your last move.\"", app.Host.Screen());
            app.Host.Tap("btn_alertView_ok");

            // Both plies are taken back, leaving the game at the ply it had before the child
            // moved.
            Assert.Equal(ply, Game.CurrentPly);
            Assert.True(Game.UndoMoveWasUsed);
            Resign();
            Assert.Empty(app.Host.Errors);
            app.Home();
        }

        [Fact]
        public void TheFirstGamesTutorialStepsAndTheGameOptionsShowTheirTexts()
        {
            var settingsService = Mvx.Resolve<IUserSettingsService>();
            var settings = settingsService.GetSettings();
            // Turns the first-game tutorial back on, since an earlier game may have switched it
            // off.
            settings.ShowTutorial01 = true;
            settingsService.SaveSettings(settings);
            StartGame();

            // The five steps must come in this order. Each has a title, a non-empty text and a
            // Next or OK button.
            foreach (var step in new[] { "Your first game", "Brain power", "Hints", "Undo", "Magnometer" })
            {
                var screen = app.WaitFor("#title TextView \"" + step + "\"");
                Assert.Contains("#title TextView \"" + step + "\"", screen);
                Assert.Matches("#text TextView \"[^\"]+\"", screen);
                Assert.Matches("#button Button \"(Next|OK)\"", screen);
                app.Host.Tap("button");
            }
            Assert.DoesNotContain("WhatsNew", app.Host.Screen());

            app.Host.Tap("btn_game_options");
            Assert.Contains("#btn_gameOptionsDialog_resign Button \"Resign\"", app.Host.Screen());
            app.Host.Tap("btn_gameOptionsDialog_resign");
            app.Home();
        }

        // A store purchase of the magnometer reaches the inventory through the server, which takes
        // the store's purchases when the child signs in.
        [Fact]
        public void TheMagnometerIsAStoreUpgradeAndOnceBoughtCommentsWhenTheScoreMoves()
        {
            var inventory = Mvx.Resolve<IUserInventory>();
            // An earlier test in the same app may already own the magnometer; then only the
            // commenting part runs.
            if (!inventory.HasMagnometer())
            {
                var nickname = "Player" + Guid.NewGuid().ToString("N").Substring(0, 8);
                var email = nickname.ToLowerInvariant() + "@example.com";
                AppFixture.Register(email, nickname);
                if (!app.Home().Contains("#btn_homeView_login Button \"Log in\""))
                    app.LogOut();
                StartGame();
                // The game's own what's-new steps come up over the board half a second after the first game starts.
                Thread.Sleep(700);
                app.Host.Pump();
                // Closes at most five what's-new steps, tapping only while one is on screen.
                for (int i = 0; i < 5 && app.Host.Screen().Contains("WhatsNew"); i++)
                    app.Host.Tap("button");

                // Not owned: a tap opens the store's offer at the store's price; the store refuses
                // unpaid, and takes payment only at the test's own call.
                app.Host.Tap("needle_and_message_container");
                Assert.Contains("#btn_upgradeVersion_upgrade Button \"€2.49\"", app.WaitFor("€2.49"));
                app.Host.Tap("btn_upgradeVersion_upgrade");
                Assert.Contains("no payment was taken", app.WaitFor("no payment was taken"));
                app.Host.Tap("btn_alertView_ok");
                // Purchases succeed only between these two calls, so any other tap on the store
                // offer stays refused.
                InAppBillingServiceConnection.PurchasesSucceedForTests(true);
                app.Host.Tap("btn_upgradeVersion_upgrade");
                InAppBillingServiceConnection.PurchasesSucceedForTests(false);
                Resign();
                app.Home();
                app.LogIn(email);
                // Polls up to 5 seconds after login for the purchase to show up in the inventory.
                for (int i = 0; i < 50 && !inventory.HasMagnometer(); i++)
                {
                    Thread.Sleep(100);
                    app.Host.Pump();
                }
                Assert.True(inventory.HasMagnometer());
                app.LogOut();
            }

            // The engine's score moves twice to another band: each time the comment shows.
            StartGame();
            // Finds the single GameView fragment on the top activity, on the UI thread, and takes
            // its view model; Single fails if there is not exactly one.
            var game = app.Host.UiThread.Invoke(() => ((FragmentActivity)app.Host.Top).SupportFragmentManager.Fragments.OfType<GameView>().Single().ViewModel);
            foreach (var score in new[] { 1633, 1889 })
            {
                // Setting the evaluation on the UI thread makes the magnometer react as it would
                // to an engine score.
                app.Host.UiThread.Invoke(() => game.Magnometer.Evaluation = score);
                app.Host.Pump();
                var quote = Regex.Match(app.Host.Screen(), "#quote_container LinearLayout\\n\\s*#quote TextView \"(.*)\"");
                Assert.True(quote.Success, app.Host.Screen());
                // The test expects 1633 in band 1 and 1889 in band 0. The shown quote must equal
                // one of that band's six "MeterComment" texts.
                var band = score == 1633 ? 1 : 0;
                Assert.Contains(quote.Groups[1].Value, Enumerable.Range(0, 6).Select(n => new Literal("MeterComment" + band + n).ToString()));
            }
            Resign();
            Assert.Empty(app.Host.Errors);
            app.Home();
        }

        // Ended here with the game's own debug command, shown only outside production (the test
        // names a test environment for itself), as a won game cannot be played to mate in a test.
        [Fact]
        public void ALoggedInChildsWonGameIsSentToTheServerAndEarnsTheLevelsPoints()
        {
            var nickname = "Player" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var email = nickname.ToLowerInvariant() + "@example.com";
            AppFixture.Register(email, nickname);
            if (!app.Home().Contains("#btn_homeView_login Button \"Log in\""))
                app.LogOut();
            app.LogIn(email);
            Assert.Contains("#btn_homeView_login Button \"Welcome " + nickname, app.Home());

            // Any name other than production makes the debug win button appear. The name is set
            // back to "Production" at the end.
            Mvx.Resolve<Configuration>().EnvironmentName = "Local";
            StartGame();
            // Points are 100 per year of difficulty, formatted with the current culture's group
            // separator: 9 years give "900", 12 years give "1,200" in an English culture.
            var points = (100 * Mvx.Resolve<IGameContext>().Game.Difficulty.Years).ToString("N0");
            app.Host.Tap("game_fake_win_btn");
            // Waits up to 5 seconds for the points message, without pumping the host.
            for (int i = 0; i < 50 && !app.Host.Screen().Contains("#text TextView \"You got "); i++)
                Thread.Sleep(100);

            Assert.Contains("#text TextView \"You got " + points + " points\"", app.Host.Screen());
            app.Host.Tap("btn_userStatus_continue");
            Assert.Contains("#text TextView \"" + points + " points\"", app.Host.Screen());
            app.Host.Tap("ok_button");
            // A first win also shows an achievement screen; Back closes it before the remaining
            // dialog is confirmed.
            Assert.Contains("TextView \"First win\"", app.Host.Screen());
            app.Host.Back();
            app.Host.Tap("ok_button");
            Assert.Contains("WinView", app.Host.Screen());

            // The won level shows its trophy on the choose-age page.
            app.Home();
            app.Host.Tap("btn_homeView_playMe");
            app.Host.Tap("btn_playMe_chooseMyAge");
            Assert.Contains("#trophyView ImageView image trophy\n", app.WaitFor("#trophyView ImageView image trophy\n"));
            Assert.Empty(app.Host.Errors);
            Mvx.Resolve<Configuration>().EnvironmentName = "Production";
            app.LogOut();
        }
    }
}
