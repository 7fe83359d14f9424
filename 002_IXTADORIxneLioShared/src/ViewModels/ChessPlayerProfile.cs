/*
 * Describes how a player is shown: a localized name literal, an image reference and, for opponents
 * built by Rallara, a RallaraAge. Rallara picks the name wording from the months part of the age.
 * FromUserProfile builds the human side from a stored profile and falls back to a default
 * thumbnail and a generic name.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ChessPlayerProfile
    {
        private readonly Literal name;
        private readonly RallaraAge age;
        private readonly string imageUrl;

        public static ChessPlayerProfile Rallara(RallaraAge age)
        {
            const string imageUrl = "res:thumbnail_empty";
            // With zero months the name shows years only; for example, 5 years 0 months uses
            // RallaraAge with the argument 5.
            if (age.Months == 0)
            {
                return new ChessPlayerProfile(
                    new Literal("RallaraAge", age.Years),
                    imageUrl,
                    age);
            }
            // Exactly one month selects the singular unit; for example, 3 years 1 month gives
            // RallaraMonth with 3, 1 and the Month literal.
            if (age.Months == 1)
            {
                return new ChessPlayerProfile(
                    new Literal("RallaraMonth", age.Years, age.Months, new Literal("Month")),
                    imageUrl,
                    age);
            }
            else
            {
                // Any other month count, such as 2 or 11, uses the plural Months literal.
                return new ChessPlayerProfile(
                    new Literal("RallaraMonth", age.Years, age.Months, new Literal("Months")),
                    imageUrl,
                    age);
            }
        }

        public Literal Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Age is null for human players; only opponent profiles built by Rallara carry one.
        /// </summary>
        public ChessPlayerProfile(Literal name, string imageUrl, RallaraAge age = null)
        {
            this.name = name;
            this.age = age;
            this.imageUrl = imageUrl;
        }

        public RallaraAge Age
        {
            get
            {
                return age;
            }
        }

        public string ImageUrl
        {
            get
            {
                return imageUrl;
            }
        }
        public static ChessPlayerProfile FromUserProfile(UserProfile userProfile)
        {
            var imageUrl = "res:thumbnail_empty";

            // A stored image URL is used even when the nickname is blank.
            if (userProfile != null && userProfile.ImageUrl != null)
            {
                imageUrl = userProfile.ImageUrl;
            }

            // A null profile or a whitespace-only nickname falls back to the You literal;
            // otherwise the nickname is passed as the argument of the _Identity literal.
            if (userProfile == null || string.IsNullOrWhiteSpace(userProfile.Nickname))
            {
                return new ChessPlayerProfile(new Literal("You"), imageUrl);
            }
            else
            {
                return new ChessPlayerProfile(new Literal("_Identity", userProfile.Nickname), imageUrl);
            }
        }
    }
}
