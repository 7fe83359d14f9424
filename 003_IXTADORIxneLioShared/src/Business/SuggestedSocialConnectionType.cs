/*
 * Kinds of suggested social connection; NotSpecified is zero, the enum's default value.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public enum SuggestedSocialConnectionType
    {
        NotSpecified = 0,
        TopPlayers = 1,
        Facebook = 2,
        Popular = 3,
        Ambassador = 4,
        Similar = 5
    }
}
