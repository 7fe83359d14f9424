/*
 * Declares shared enumerations for piece sets, board color schemes, log severity and sign-in
 * providers, plus two string keys in LiteralKey; enum members have no explicit values, so their
 * order fixes each numeric value.
 */
namespace IXTADOR.IxneLio.Shared
{
    public enum PieceSet
    {
        Default,
        Platinum
    }

    public enum BoardColorScheme
    {
        Default,
        SapphireBlue,
        VermillionRed,
        EmeraldGreen,
        ChestnutBrown,
        RoyalPurple
    }

    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    public enum AuthenticationProvider
    {
        Basic,
        Facebook,
        Google,
        Twitter
    }

    public static class LiteralKey
    {
        public const string Identity = "_Identity";
        public const string WelcomeUser = "_WelcomeUser";
    }
}
