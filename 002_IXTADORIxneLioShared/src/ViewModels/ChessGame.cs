/*
 * Wraps a TimedGame with two ChessPlayer objects, one for the computer and one for the human, and
 * exposes the turn, undo rules, counters and captured pieces for data binding. A game is either
 * started from two profiles and a computer color, or rebuilt from the JSON that Save produces.
 * Both paths set WhitePlayer and BlackPlayer from the computer color. Most state lives in
 * InnerGame and is read through on each access, so OnMoveMade must be called to announce the new
 * player to move. UpdateCapturedPieces takes the full list of captures and refreshes both sides;
 * the loading constructor calls it from the saved game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using Chess;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ChessGame : MvxNotifyPropertyChanged
    {
        public readonly RallaraAge Difficulty;
        public readonly ChessPlayer WhitePlayer;
        public readonly ChessPlayer BlackPlayer;
        public readonly TimedGame InnerGame;

        private readonly ChessPlayer computerPlayer;
        private readonly ChessPlayer humanPlayer;

        /// <summary>
        /// Computed on every read by comparing the side to move in InnerGame with its computer
        /// color. It has no setter, so OnMoveMade is what tells bindings that it changed.
        /// </summary>
        public virtual ChessPlayer PlayerToMove {
            get {
                return InnerGame.SideToMove() == InnerGame.ComputerColor
                    ? computerPlayer : humanPlayer;
            }
        }
        public ChessPlayer ComputerPlayer { get { return computerPlayer; } }
        public ChessPlayer HumanPlayer { get { return humanPlayer; } }

        /// <summary>
        /// Counts plies (half-moves) from InnerGame, not full moves.
        /// </summary>
        public virtual int NumberOfMovesMade { get { return InnerGame.CurrentPly; } }

        /// <summary>
        /// With the human to move, at least two plies must exist; otherwise one is enough. Example:
        /// the computer plays White and makes its first move, so CurrentPly is 1 and CanUndo is
        /// false; after the human replies and the computer answers, CurrentPly is 3 and CanUndo is
        /// true.
        /// </summary>
        public bool CanUndo {
            get {
                return PlayerToMove == HumanPlayer ? NumberOfMovesMade > 1 :
                    NumberOfMovesMade > 0;
            }
        }

        /// <summary>
        /// Reads and writes go straight to InnerGame; this class keeps no copy of the flag.
        /// </summary>
        public virtual bool UndoMoveWasUsed {
            get { return InnerGame.UndoMoveWasUsed; }
            set { InnerGame.UndoMoveWasUsed = value; }
        }

        public virtual int GetCrowns() {
            return InnerGame.Crowns();
        }

        public virtual bool MagnometerActive {
            get { return InnerGame.MeterWasUsed; }
            set { InnerGame.MeterWasUsed = value; }
        }

        /// <summary>
        /// Starts a new game.
        /// </summary>
        /// <param name="difficulty">Difficulty.</param>
        /// <param name="computerPlayerProfile">Computer Player.</param>
        /// <param name="humanPlayerProfile">Human Player.</param>
        /// <param name="computerColor">Computer piece color.</param>
        public ChessGame(RallaraAge difficulty, ChessPlayerProfile computerPlayerProfile,
                         ChessPlayerProfile humanPlayerProfile, ChessPieceColor computerColor) {
            this.Difficulty = difficulty;

            // The human takes GetOpositeColor of the computer's color; the loading constructor
            // applies the same rule.
            this.computerPlayer = new ChessPlayer(computerPlayerProfile, computerColor);
            this.humanPlayer = new ChessPlayer(humanPlayerProfile, computerColor.GetOpositeColor());

            // Any color other than Black puts the computer on White.
            if (computerColor == ChessPieceColor.Black) {
                this.BlackPlayer = computerPlayer;
                this.WhitePlayer = humanPlayer;
            } else {
                this.BlackPlayer = humanPlayer;
                this.WhitePlayer = computerPlayer;
            }

            // ChessPieceColor is mapped onto the engine's PieceColor, and the names passed as
            // White and Black are the profile names as text.
            this.InnerGame = new TimedGame {
                ComputerColor = computerColor == ChessPieceColor.Black ? PieceColor.Black : PieceColor.White,
                White = WhitePlayer.Profile.Name.ToString(),
                Black = BlackPlayer.Profile.Name.ToString()
            };
        }

        /// <summary>
        /// Loads a saved game.
        /// </summary>
        /// <param name="savedGame">Saved game.</param>
        public ChessGame(string savedGame) {
            // Expects the JSON written by Save. The players' names come back as plain strings and
            // are wrapped in Literal objects keyed "_Identity".
            var info = JsonConvert.DeserializeObject<SerializableChessGame>(savedGame);

            this.Difficulty = new RallaraAge(info.DifficultyInMonths);

            // Only the computer profile is given the saved Difficulty; the human profile is built
            // without it.
            this.computerPlayer =
                new ChessPlayer(new ChessPlayerProfile(new Literal("_Identity",
                                                                   info.ComputerPlayerProfile.Name),
                                                       info.ComputerPlayerProfile.ImageUrl, Difficulty),
                                info.ComputerColor);
            this.humanPlayer =
                new ChessPlayer(new ChessPlayerProfile(new Literal("_Identity",
                                                                   info.HumanPlayerProfile.Name),
                                                       info.HumanPlayerProfile.ImageUrl),
                                info.ComputerColor.GetOpositeColor());

            if (info.ComputerColor == ChessPieceColor.Black) {
                this.BlackPlayer = computerPlayer;
                this.WhitePlayer = humanPlayer;
            } else {
                this.BlackPlayer = humanPlayer;
                this.WhitePlayer = computerPlayer;
            }

            // The engine state must be restored before the next line, because the captured-piece
            // lists are rebuilt from InnerGame.CapturedPieces.
            InnerGame = TimedGame.FromSaveString(info.InnerGame);

            // Captured pieces are stored as integers and turned back into ChessPiece values here,
            // so each player's captured list is filled before any view reads it.
            UpdateCapturedPieces(InnerGame.CapturedPieces.Select(ChessPiece.FromInt));
        }

        /// <summary>
        /// Serializes through SerializableChessGame, which reduces each ChessPlayer to its name
        /// text and image URL and keeps InnerGame as its own save string.
        /// </summary>
        public string Save() {
            var game = new SerializableChessGame {
                InnerGame = InnerGame.ToSaveString(),
                
                ComputerColor = ComputerPlayer.PieceColor,
                DifficultyInMonths = Difficulty.TotalMonths,
                MagnometerActive = MagnometerActive,
                HumanPlayerProfile = new SerializableChessPlayerProfile {
                    Name = HumanPlayer.Profile.Name.ToString(),
                    ImageUrl = HumanPlayer.Profile.ImageUrl
                },

                ComputerPlayerProfile = new SerializableChessPlayerProfile {
                    Name = ComputerPlayer.Profile.Name.ToString(),
                    ImageUrl = ComputerPlayer.Profile.ImageUrl
                }
            };

            return JsonConvert.SerializeObject(game);
        }

        public void OnMoveMade() {
            RaisePropertyChanged(() => PlayerToMove);
        }

        /// <summary>
        /// Builds a snapshot of counters and the PGN text. Evaluation is the JSON of
        /// EvaluationList, or an empty string when the list is null or empty.
        /// </summary>
        public ChessGameFacts GetFacts() {
            return new ChessGameFacts {
                HumanColor = HumanPlayer.PieceColor,
                ComputerColor = ComputerPlayer.PieceColor,
                Difficulty = Difficulty,
                NumberOfMovesMade = NumberOfMovesMade,
                PGN = InnerGame.ToPGN(),
                Evaluation = InnerGame.EvaluationList != null
                    && InnerGame.EvaluationList.Any() ?
                    JsonConvert.SerializeObject(InnerGame.EvaluationList) : String.Empty,
                MagnometerWasUsed = MagnometerActive,
                HintCount = InnerGame.HintCount,
                UndoCount = InnerGame.UndoCount
            };
        }

        /// <summary>
        /// Each player receives the pieces of the opposite color, which are the pieces that player
        /// took; for example, WhitePlayer gets the captured black pieces. The input is enumerated
        /// once per color.
        /// </summary>
        public void UpdateCapturedPieces(IEnumerable<ChessPiece> allCapturedPieces) {
            IEnumerable<ChessPiece> whitePieces =
                allCapturedPieces.Where(p => p.Color == ChessPieceColor.White);
            IEnumerable<ChessPiece> blackPieces =
                allCapturedPieces.Where(p => p.Color == ChessPieceColor.Black);

            WhitePlayer.UpdateCapturedPieces(GroupCapturedPieces(blackPieces));
            BlackPlayer.UpdateCapturedPieces(GroupCapturedPieces(whitePieces));
        }

        /// <summary>
        /// Groups pieces by type in descending order of the type value, and only pawns are
        /// collapsed into one entry with a count. Example: pawn, pawn, pawn, knight, knight gives
        /// one pawn entry of 3 and two knight entries of 1 each. A single pawn gives one entry of 1
        /// through the inner loop, and empty input yields nothing. The result is lazy and is
        /// recomputed each time it is enumerated.
        /// </summary>
        public static IEnumerable<CapturedPiece> GroupCapturedPieces(
                                                            IEnumerable<ChessPiece> capturedPieces){
            foreach (var group in capturedPieces.GroupBy(p=>p.Type).OrderByDescending(g=>g.Key)) {
                if(group.First().Type == ChessPieceType.Pawn && group.Count() > 1){
                    yield return new CapturedPiece(group.First(),group.Count());
                    continue;
                }
                foreach (var capturedPiece in group) {
                    yield return new CapturedPiece(capturedPiece, 1);
                }
            }
            
        }
        /// <summary>
        /// Flat JSON shape written by Save and read back by the loading constructor.
        /// </summary>
        public class SerializableChessGame
        {
            public string InnerGame { get; set; }

            public int DifficultyInMonths { get; set; }
            public bool MagnometerActive { get; set; }

            public ChessPieceColor ComputerColor { get; set; }

            public SerializableChessPlayerProfile HumanPlayerProfile { get; set; }
            public SerializableChessPlayerProfile ComputerPlayerProfile { get; set; }
        }

        public class SerializableChessPlayerProfile
        {
            /// <summary>
            /// Gets or sets the name.
            /// The name as a string. We can't serialize the literal because it doesn't have a
            /// decent default constructor.
            /// </summary>
            /// <value>The name.</value>
            public string Name { get; set; }

            public string ImageUrl { get; set; }
        }
    }
}
