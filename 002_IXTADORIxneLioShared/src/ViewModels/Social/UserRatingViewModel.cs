/*
 * Turns sharing off for ratings and builds the age comparison text around the user's name.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class UserRatingViewModel : RatingViewModelBase
    {
        public UserRatingViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IRatingService ratingService)
            : base(dialogService, authenticationContext, ratingService) { }

        public override bool SharingEnabled { get { return false; } }

        /// <summary>
        /// Reads AgeBracket[0] and AgeBracket[1], so AgeBracket needs at least two entries; the
        /// argument order must match the "RatingComparisonPlayer" text.
        /// </summary>
        public override Literal CreateAgeComparisionLiteral(RatingResult result) { return new Literal("RatingComparisonPlayer", new object[] { UserName, result.Percentile, result.AgeBracket[0], result.AgeBracket[1] }); }
    }
}
