/*
 * Checks what SharedApp.Start registers: configuration, localized texts, HTML pages and country
 * names. It also checks how Literal fills in and updates inserted values, and how Configuration
 * derives GodMode from the environment name.
 */
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
using IXTADOR.IxneLio.Shared.Services.Localization;
using Xunit;

namespace Shared.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppStartRegistersConfigurationTextsPagesAndCountries()
        {
            SharedApp.Start();

            var configuration = Mvx.Resolve<Configuration>();
            Assert.False(configuration.Environment.GodMode);
            Assert.Contains(configuration.Videos, v => v.ProductId == "AboutMeVideo");
            // The inserted value replaces the text's placeholder.
            Assert.Equal("Welcome Ann!", new Literal("_WelcomeUser", "Ann").ToString());
            // The version passed in must appear in the generated about page.
            Assert.Contains("Version 1.2", Mvx.Resolve<IHtmlPageProvider>().GetAboutApp(Platforms.Android, "1.2", true));
            Assert.Equal("Norway", Mvx.Resolve<ICountryHandler>().GetCountryName("NOR"));
        }
    }

    public class LiteralTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the texts are registered before every
        /// test.
        /// </summary>
        public LiteralTests()
        {
            SharedApp.Start();
        }

        [Fact]
        public void UnknownKeyGivesEmptyText()
        {
            // An unknown key gives an empty text, not the key itself.
            Assert.Equal(string.Empty, new Literal("NoSuchKey").ToString());
        }

        [Fact]
        public void InsertedValuesAreTranslatedAndCanChange()
        {
            // A nested Literal is translated too: 8 and 1 fill the numbers and the nested Literal
            // supplies the month word.
            Assert.Equal("8 years and 1 month", new Literal("RallaraMonth", 8, 1, new Literal("Month")).ToString());

            var header = new Literal("AchievementsAvailable", 0);
            // Replaces the inserted 0 with 3, and the text follows the new value.
            header.UpdateInsertionStrings(3);
            Assert.Equal("3 achievements to unlock", header.ToString());
        }
    }

    public class ConfigurationTests
    {
        /// <summary>
        /// Production matches in any letter case. Any other name, null included, leaves GodMode on.
        /// </summary>
        [Theory]
        [InlineData("Production", false)]
        [InlineData("PRODUCTION", false)]
        [InlineData("Local", true)]
        [InlineData(null, true)]
        public void OnlyProductionTurnsGodModeOff(string environmentName, bool godMode)
        {
            Assert.Equal(godMode, new Configuration { EnvironmentName = environmentName }.Environment.GodMode);
        }
    }
}
