/*
 * Maps each board color scheme to a display name and to two "#rrggbb" color strings, one for dark
 * squares and one for light squares, using extension methods that each switch on the scheme.
 * ColorSchemes fixes the order in which the six schemes are listed. A scheme value matched by no
 * case gets the Default scheme's grey colors, while Name returns the plain label "Default" instead
 * of the Default scheme's own name.
 */
namespace IXTADOR.IxneLio.Shared
{
    public static class BoardColorSchemeExtensions
    {
        /// <summary>
        /// Holds every scheme the three switches handle, in display order. A new enum member has to
        /// be added here and to all three switches, or it falls to the default branches.
        /// </summary>
        public static readonly BoardColorScheme[] ColorSchemes =
        {
            BoardColorScheme.Default,
            BoardColorScheme.SapphireBlue,
            BoardColorScheme.VermillionRed,
            BoardColorScheme.EmeraldGreen,
            BoardColorScheme.ChestnutBrown,
            BoardColorScheme.RoyalPurple
        };

        /// <summary>
        /// Values outside the listed cases, such as an integer cast to the enum, reach the default
        /// branch and get "Default".
        /// </summary>
        public static string Name(this BoardColorScheme scheme)
        {
            switch (scheme)
            {
                case BoardColorScheme.Default:
                    return "ZendeLin Original";
                case BoardColorScheme.SapphireBlue:
                    return "Sapphire Blue";
                case BoardColorScheme.VermillionRed:
                    return "Vermillion Red";
                case BoardColorScheme.EmeraldGreen:
                    return "Emerald Green";
                case BoardColorScheme.ChestnutBrown:
                    return "Chestnut Brown";
                case BoardColorScheme.RoyalPurple:
                    return "Royal Purple";

                default:
                    return "Default";
            }
        }

        /// <summary>
        /// Returns a hex color string with a leading '#'. Unlisted values fall back to the Default
        /// scheme's darker grey.
        /// </summary>
        public static string DarkSquareColor(this BoardColorScheme scheme)
        {
            switch (scheme)
            {
                case BoardColorScheme.Default:
                    return "#888888";
                case BoardColorScheme.SapphireBlue:
                    return "#3574ab";
                case BoardColorScheme.VermillionRed:
                    return "#ab5348";
                case BoardColorScheme.EmeraldGreen:
                    return "#63967b";
                case BoardColorScheme.ChestnutBrown:
                    return "#8f6d50";
                case BoardColorScheme.RoyalPurple:
                    return "#6f60a1";

                default:
                    return "#888888";
            }
        }

        /// <summary>
        /// Each light color is paired with the dark color of the same scheme above. Unlisted values
        /// fall back to the Default scheme's lighter grey.
        /// </summary>
        public static string LightSquareColor(this BoardColorScheme scheme)
        {
            switch (scheme)
            {
                case BoardColorScheme.Default:
                    return "#a3a3a3";
                case BoardColorScheme.SapphireBlue:
                    return "#4688c2";
                case BoardColorScheme.VermillionRed:
                    return "#d6685a";
                case BoardColorScheme.EmeraldGreen:
                    return "#7bb38d";
                case BoardColorScheme.ChestnutBrown:
                    return "#b58b65";
                case BoardColorScheme.RoyalPurple:
                    return "#8d7bc7";

                default:
                    return "#a3a3a3";
            }
        }
    }
}
