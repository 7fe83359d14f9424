/*
 * Holds the end-of-game banner: result, difficulty, title, two text lines, performance, points and
 * achievements. Two factories build the first banner before points are known.
 * FromResultWithPointsPending shows calculating placeholders, while FromResult shows a join prompt
 * when the online challenge allows it. Update then fills in points, achievements and a
 * rating-change line from a points transaction, and its Content and PointsContent setters raise
 * property-changed so bound views refresh. A missing transaction or any exception falls back to a
 * later-points message instead of throwing.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using Xamarin;
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GameOutcome : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// A public readonly field set only in the constructor; Update switches on it to pick the
        /// points line.
        /// </summary>
        public readonly ChessGameResult Result;

        private readonly Literal title;
        private Literal content;
        private Literal pointsContent;

        public static GameOutcome FromResultWithPointsPending(RallaraAge difficulty, ChessGameResult result)
        {
            switch (result)
            {
                case ChessGameResult.Lose:
                    // A loss earns no points, so its points line is final at BannerNoPoints, while
                    // a draw or win shows CalculatingPoints until Update runs.
                    return new GameOutcome(difficulty, ChessGameResult.Lose, new Literal("BannerNoPointsTitle"), new Literal("CalculatingPoints"), new Literal("BannerNoPoints"), 0, 0,  Enumerable.Empty<IXTADOR.IxneLio.Shared.Business.Achievement>());
                case ChessGameResult.Draw:
                    return new GameOutcome(difficulty, ChessGameResult.Draw, new Literal("BannerSomePointsTitle"), new Literal("CalculatingPoints"), new Literal("CalculatingPoints"), 0, 0, Enumerable.Empty<IXTADOR.IxneLio.Shared.Business.Achievement>());
                case ChessGameResult.Win:
                    return new GameOutcome(difficulty, ChessGameResult.Win, new Literal("BannerPointsTitle"), new Literal("CalculatingPoints"), new Literal("CalculatingPoints"), 0, 0,  Enumerable.Empty<IXTADOR.IxneLio.Shared.Business.Achievement>());
                default:
                    // Any other value, for example an undefined integer cast to the enum, throws.
                    throw new ArgumentOutOfRangeException("result");
            }
        }

        public static GameOutcome FromResult(RallaraAge difficulty, ChessGameResult result, IOnlineChallenge onlineChallenge)
        {
            switch (result)
            {
                case ChessGameResult.Lose:
                    // onlineChallenge must not be null; CanBeJoinedToLiveChallenge puts BannerJoin
                    // in both text lines, otherwise both lines are empty.
                    return new GameOutcome(difficulty, ChessGameResult.Lose, new Literal("BannerNoPointsTitle"), onlineChallenge.CanBeJoinedToLiveChallenge ? new Literal("BannerJoin") : Literal.Empty, onlineChallenge.CanBeJoinedToLiveChallenge ? new Literal("BannerJoin") : Literal.Empty, 0, 0, Enumerable.Empty<IXTADOR.IxneLio.Shared.Business.Achievement>());
                case ChessGameResult.Draw:
                    return new GameOutcome(difficulty, ChessGameResult.Draw, new Literal("BannerSomePointsTitle"), onlineChallenge.CanBeJoinedToLiveChallenge ? new Literal("BannerJoin") : Literal.Empty, onlineChallenge.CanBeJoinedToLiveChallenge ? new Literal("BannerJoin") : Literal.Empty, 0, 0,  Enumerable.Empty<IXTADOR.IxneLio.Shared.Business.Achievement>());
                case ChessGameResult.Win:
                    return new GameOutcome(difficulty, ChessGameResult.Win, new Literal("BannerPointsTitle"), onlineChallenge.CanBeJoinedToLiveChallenge ? new Literal("BannerJoin") : Literal.Empty, onlineChallenge.CanBeJoinedToLiveChallenge ? new Literal("BannerJoin") : Literal.Empty, 0, 0, Enumerable.Empty<IXTADOR.IxneLio.Shared.Business.Achievement>());
                default:
                    throw new ArgumentOutOfRangeException("result");
            }
        }

        public Literal Title
        {
            get { return title; }
        }

        public Literal Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
                RaisePropertyChanged(() => Content);
            }
        }

        public Literal PointsContent
        {
            get { return pointsContent; }
            set
            {
                pointsContent = value;
                RaisePropertyChanged(() => PointsContent);
            }
        }

        /// <summary>
        /// All factories pass 0, and Update never changes it.
        /// </summary>
        public int Performance
        {
            get; protected set;
        }

        public int Points
        {
            get;
            private set;
        }

        public RallaraAge Difficulty
        {
            get;
            private set;
        }

        public IEnumerable<Achievement> Achievements
        {
            get;
            private set;
        }

        public GameOutcome(RallaraAge difficulty, ChessGameResult result, Literal title, Literal content, Literal pointsContent, int performance, int points, IEnumerable<Achievement> achievements)
        {
            this.Achievements = achievements;
            this.Difficulty = difficulty;
            this.Result = result;
            this.title = title;
            this.content = content;
            this.pointsContent = pointsContent;
            this.Performance = performance;
            this.Points = points;
        }
                

        public virtual void Update(PointTransactionResult pointsTransaction)
        {
            try
            {
                // A missing transaction or inner result leaves points and achievements unchanged
                // and swaps only the content text.
                if (pointsTransaction == null || pointsTransaction.PointsTransactionResult == null)
                {
                    this.Content = new Literal("BannerPointsLater");
                    return;
                }

                // Null achievements become an empty list, so a successful update never leaves this
                // null.
                this.Achievements = pointsTransaction.Achievements ?? new List<Achievement>();
                this.Points = pointsTransaction.PointsTransactionResult.Points;


                // The change is rounded to whole points with halves away from zero; for example,
                // old 1500.4 and new 1512.6 give 12.2, shown as +12, and the new rating is shown
                // as 1513.
                System.Decimal ratingDifference = System.Math.Round((decimal)(pointsTransaction.Rating.Rating - pointsTransaction.OldRating.Rating), 0, MidpointRounding.AwayFromZero);
                // A change of zero counts as an increase and is shown as +0.
                if (ratingDifference >= 0)
                {
                    this.Content = new Literal("YourRatingIncreasedTo", System.Math.Round(pointsTransaction.Rating.Rating, 0, MidpointRounding.AwayFromZero).ToString("N0"), "+" + System.Math.Abs(ratingDifference).ToString("N0"));
                }
                else
                {
                    this.Content = new Literal("YourRatingDecreasedTo", System.Math.Round(pointsTransaction.Rating.Rating, 0, MidpointRounding.AwayFromZero).ToString("N0"), "-" + System.Math.Abs(ratingDifference).ToString("N0"));
                }

                // Lose has no case, so its points line keeps the value the factory set.
                switch (Result)
                {
                    case ChessGameResult.Draw:
                        this.PointsContent = new Literal("BannerSomePoints", pointsTransaction.PointsTransactionResult.Points.ToString("N0"));
                        break;
                    case ChessGameResult.Win:
                        this.PointsContent = new Literal("BannerPoints", pointsTransaction.PointsTransactionResult.Points.ToString("N0"));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null Rating or OldRating, lands here. Content falls
                // back to the later message and the error goes to Xamarin Insights, but points or
                // achievements already assigned stay set.
                this.Content = new Literal("BannerPointsLater");
                Insights.Report(ex);
            }
        }

    }
}
