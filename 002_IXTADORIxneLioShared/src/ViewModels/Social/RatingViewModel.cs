/*
 * View models for a user's rating screen. Init copies the user id, name and rating from the
 * navigation bundle. Start then awaits UpdateRatingInfo, which fetches that user's rating history
 * and derives today's rating, the trend against the previous historic rating, today's game count
 * and, when age brackets are present, an age comparison. The abstract base leaves the sharing flag
 * and the age-comparison text to subclasses. MyRatingViewModel turns sharing on and shares a
 * captured image.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    [InternetConnectionRequired("NetForSocial")]
    public abstract class RatingViewModelBase : BaseViewModel
    {
        private readonly IRatingService ratingService;
        private Literal gamesPlayed;
        private Literal ageComparision;
        private string ratingText;
        private string trendText;
	    /// <summary>
	    /// SharingEnabled and CreateAgeComparisionLiteral are the two members each concrete rating
	    /// view model must supply.
	    /// </summary>
	    public abstract bool SharingEnabled { get; }

	    public abstract Literal CreateAgeComparisionLiteral(RatingResult result);

        /// <summary>
        /// UserId, RatingText and UserName, the values Init sets, carry ViewModelState. TrendText,
        /// GamesPlayed and AgeComparision do not.
        /// </summary>
        [ViewModelState]
        public string UserId { get; set; }

	    [ViewModelState]
		public string RatingText
		{
			get { return ratingText; }
			set
			{
				ratingText = value;
				RaisePropertyChanged(() => RatingText);
			}
		}

		[ViewModelState]
		public string UserName { get; set; }

        public string TrendText
        {
            get { return trendText; }
            set
            {
                trendText = value;
                RaisePropertyChanged(() => TrendText);
            }
        }

        public Literal GamesPlayed
        {
            get { return gamesPlayed; }
            set
            {
                gamesPlayed = value;
                RaisePropertyChanged(() => GamesPlayed);
            }
        }

        public Literal AgeComparision
        {
            get { return ageComparision; }
            set
            {
                ageComparision = value;
                RaisePropertyChanged(() => AgeComparision);
            }
        }

        protected RatingViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IRatingService ratingService)
            : base(dialogService, authenticationContext)
        {
            this.ratingService = ratingService;
        }

        /// <summary>
        /// Because this is async void, Start returns to its caller before the rating fetch
        /// completes. The base start always runs first.
        /// </summary>
        public override async void Start()
        {
            base.Start();

            await UpdateRatingInfo();
        }

        public void Init(RatingViewModelNavigationBundle navigationBundle)
        {
	        UserId = navigationBundle.UserId;
	        // The bundle's rating is shown with group separators, for example 1234 gives "1,234"
	        // under an en-US culture, until a fetched rating replaces it.
	        RatingText = navigationBundle.Rating.ToString("N0");
	        UserName = navigationBundle.UserName;
        }

        public async Task UpdateRatingInfo()
        {
            // UpdateRatingInfo reads UserId, so Init must have set it before this runs.
            RatingResult result = await InvokeService(() => ratingService.GetRatingHistory(UserId));

	        // A null result or a non-zero StatusCode leaves every displayed value unchanged.
	        if (result != null && result.StatusCode == 0)
	        {
		        int todayGames = RatingCalculation.TodaysGames(result.UserRatingHistory);
		        UserRating previousRating = RatingCalculation.PreviousHistoricRating(result.UserRatingHistory);
		        // No previous historic rating means the rating is new, and that blanks the trend
		        // text below.
		        bool hasNewRating = previousRating == null;

		        UserRating todaysRating = RatingCalculation.TodaysRating(result.UserRatingHistory);
		        // Without a rating for today, the method returns before updating the rating, trend
		        // or games played.
		        if (todaysRating == null)
			        return;

		        // The rating is rounded half away from zero before formatting, for example 1234.5
		        // becomes "1,235".
		        RatingText = ((int) Math.Round((double) todaysRating.Rating, 0, MidpointRounding.AwayFromZero)).ToString("N0");

		        // With no previous rating, the trend is computed against 0, but it is not
		        // displayed because hasNewRating is true.
		        decimal trend = RatingCalculation.GetTrend(previousRating == null ? 0 : previousRating.Rating, todaysRating.Rating);

		        // For example, a trend of 12 gives "(+12)" and -5 gives "(-5)". A zero trend or a
		        // new rating gives an empty string.
		        TrendText = !hasNewRating && trend != 0
			        ? string.Format("({0}{1})", trend >0 ? "+" : string.Empty, trend)
			        : string.Empty;

		        GamesPlayed = CreateGamesPlayedLiteral(todayGames);

		        // At least two bracket entries are needed, since MyRatingViewModel reads indices 0
		        // and 1. Otherwise AgeComparision keeps its previous value.
		        if (result.AgeBracket != null && result.AgeBracket.Count > 1)
		        {
			        AgeComparision = CreateAgeComparisionLiteral(result);
		        }
	        }
        }
		
        /// <summary>
        /// A separate localization key is used for zero games, one game and any other count. For
        /// example, 3 uses RatingGamedPlayedToday, and the count is passed as the argument in every
        /// case.
        /// </summary>
        public Literal CreateGamesPlayedLiteral(int todayGames)
        {
		    switch (todayGames)
	        {
		        case 0: return new Literal("RatingGamedPlayedTodayZero", todayGames);
		        case 1: return new Literal("RatingGamedPlayedTodayOne", todayGames);
		        default: return new Literal("RatingGamedPlayedToday", todayGames);
	        }
        }
    }

	public class MyRatingViewModel : RatingViewModelBase
	{
		private Command shareCommand;

		public byte[] CapturedImage { get; set; }

		public ICommand ShareCommand
		{
			get { return shareCommand; }
		}

		public MyRatingViewModel(
			IDialogCallbackService dialogService, 
			IAuthenticationContext authenticationContext, 
			IRatingService ratingService,
			IDeviceActionsService deviceActionsService
			)
			: base(dialogService, authenticationContext, ratingService)
		{
			// Sharing can run only once CapturedImage is set. CapturedImage is an auto-property,
			// so setting it raises no property-changed notification.
			shareCommand = new Command(() => deviceActionsService.ShareImage(CapturedImage, "rating.png"), () => CapturedImage != null);
		}

		public override bool SharingEnabled { get { return true; }}

		public override Literal CreateAgeComparisionLiteral(RatingResult result)
		{
			// The arguments are the percentile and the first two AgeBracket entries, which
			// UpdateRatingInfo ensures exist before calling this.
			return new Literal("RatingComparison", result.Percentile, result.AgeBracket[0], result.AgeBracket[1]);
		}
	}

	/// <summary>
	/// These are the navigation parameters that Init copies into the rating view model.
	/// </summary>
	public class RatingViewModelNavigationBundle
	{
		public string UserId { get; set; }
		public int Rating { get; set; }
		public string UserName { get; set; }
	}
}
