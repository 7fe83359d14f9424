/*
 * Checks that settings saved through the registered service are read back by a new provider and
 * store built over the same data storage, with unchanged fields keeping their defaults.
 */
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Storage;
using Xunit;

namespace Shared.Tests
{
    public class UserSettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackByANewStoreOverTheSameData()
        {
            // SharedApp.Start returns the data storage that its services use.
            var dataStorage = SharedApp.Start();
            var service = Mvx.Resolve<IUserSettingsService>();
            var settings = service.GetSettings();
            settings.Currentlanguage = "nb";
            settings.SoundEffects = false;
            service.SaveSettings(settings);

            var reread = new UserSettingsProvider(new UserSettingsStore(dataStorage), Mvx.Resolve<Configuration>()).GetSettings();

            Assert.Equal("nb", reread.Currentlanguage);
            Assert.False(reread.SoundEffects);
            // ShowLegalMoves was never set, so it must keep its default of true through the save.
            Assert.True(reread.ShowLegalMoves);
        }
    }
}
