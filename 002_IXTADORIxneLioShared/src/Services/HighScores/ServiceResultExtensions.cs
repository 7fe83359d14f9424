/*
 * Maps a ServiceResult's status code to a localizable Literal and lets a caller-supplied
 * dictionary replace the built-in mapping for any code.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Resources;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public static class ServiceResultExtensions
    {
        public static Literal GetStatusCodeMessage(this ServiceResult serviceResult, IReadOnlyDictionary<int, Literal> messageOverrides = null)
        {
            Literal message;
	        // Overrides are checked first, so they apply even to 0 and to codes that have a
	        // built-in message. Within Service, codes 1, 5 and 13 throw before this method is
	        // reached, so overrides for them have no effect there.
	        if (messageOverrides != null && messageOverrides.TryGetValue(serviceResult.StatusCode, out message))
	        {
		        return message;
	        }

            switch (serviceResult.StatusCode)
            {
                case 0:
                    return Literal.Empty;
                case 10:
                    return new Literal(nameof(SharedStrings.EmailUnknown));
                case 3:
                    return new Literal(nameof(SharedStrings.PasswordNotGood));
                case 4:
                case 22:
                    return new Literal(nameof(SharedStrings.EmailInUse));
                case 15:
                    return new Literal(nameof(SharedStrings.NicknameNotGood), 3);
                case 11:
                    return new Literal(nameof(SharedStrings.NicknameInUse));
                case 5:
                case 6:
                    return new Literal(nameof(SharedStrings.InternalError));
                case 1:
                    return new Literal(nameof(SharedStrings.NetworkError));
                case 2:
                    return new Literal(nameof(SharedStrings.UnauthorizedLogin));
                default:
                    // Unknown codes keep the numeric code as an argument; for example, status 42
                    // yields UndefinedError with 42.
                    return new Literal(nameof(SharedStrings.UndefinedError), serviceResult.StatusCode);
            }
        }
    }
}
