/*
 * Binds EnumConverter to SuggestedSocialConnectionType by setting EnumType in the constructor,
 * which ReadJson and WriteJson both need.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public class SuggestedSocialConnectionTypeEnumConverter : EnumConverter
    {
        public SuggestedSocialConnectionTypeEnumConverter()
            : base()
        {
            EnumType = typeof(SuggestedSocialConnectionType);
        }

    }
}
