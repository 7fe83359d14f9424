using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Services.Achievements;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xamarin.InAppBilling;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class ShopTests
    {
        private readonly AppFixture app;

        public ShopTests(AppFixture app)
        {
            this.app = app;
        }

        int BrainPower => Mvx.Resolve<IUserWalletStore>().Get().Currencies[CurrencyType.Energy].Amount;

        /// <summary>
        /// As a guest the wallet is the device's own, so no sync with the server runs meanwhile.
        /// </summary>
        void HomeAsGuest()
        {
            app.Home();
            if (Mvx.Resolve<IAuthenticationContext>().User != null)
            {
                app.Host.UiThread.Invoke(() => Mvx.Resolve<IAuthenticationContext>().SignOut());
                app.Host.Pump();
            }
        }

        /// <summary>
        /// Closes the shop dialog, which stays over the home screen.
        /// </summary>
        void CloseShop()
        {
            for (int i = 0; i < 3 && app.Host.Screen().Contains("ShopDialogView"); i++)
                app.Host.Back();
            app.Home();
        }

        [Fact]
        public async Task StoreRefusesUnpaidAndBrainPowerFromPlayBuysAnUpgrade()
        {
            HomeAsGuest();
            int before = BrainPower;
            // A won game at the youngest level, through the app's own game over.
            await Task.Run(() => Mvx.Resolve<IInGameActionService>().GameEnd(ChessGameResult.Win, 4, false));
            int earned = BrainPower;
            int errors = app.Host.Errors.Count;
            var inventory = Mvx.Resolve<IUserInventory>();

            app.Host.Tap("btn_homeView_store");
            app.WaitFor("Brain Power x500");
            app.Host.Pick("pager", 1);
            var upgrades = app.WaitFor("\"100\"");
            Assert.Contains("#ProductText TextView \"Starter Pack\"", upgrades);
            Assert.Contains("#btn_price Button \"€3.99\"", upgrades);
            Assert.Contains("#ProductText TextView \"Extra levels\"", upgrades);
            Assert.Contains("#btn_price Button \"5000\"", upgrades);
            Assert.Contains("#ProductText TextView \"No ads\"", upgrades);
            Assert.Contains("#ProductText TextView \"Magnometer\"", upgrades);
            Assert.Contains("#btn_price Button \"€2.49\"", upgrades);

            // The store answers unpaid: its message shows and the product stays locked.
            app.Host.Tap("btn_price#2");
            Assert.Contains("#message TextView \"Billing is unavailable on this device: no payment was taken.\"", app.WaitFor("no payment was taken"));
            app.Host.Tap("btn_alertView_ok");
            Assert.False(inventory.HasAdFreeVersion());

            // Brain power pays for a set of pieces after the app's confirmation.
            app.Host.Tap("btn_price#4");
            Assert.Contains("Improve your game with Classic pieces for 100", app.WaitFor("Classic pieces for 100"));
            app.Host.Tap("btn_alertView_ok");
            app.WaitFor("\"" + (earned - 100) + "\"");
            Assert.True(inventory.HasProduct(Mvx.Resolve<IProductStore>().Get().Single(p => p.Id == "pieces-classic")));
            Assert.Equal(earned - 100, BrainPower);
            Assert.Equal(errors, app.Host.Errors.Count);

            // The wallet goes back to what it held, for the tests that play without brain power.
            Mvx.Resolve<IUserWalletStore>().Pay(CurrencyType.Energy, BrainPower - before);
            CloseShop();
        }

        // The store stand-in takes payment only when a test asks it to: what the app does once a store
        // purchase goes through.
        [Fact]
        public void APaidBrainPowerBundleIsCreditedToTheWallet()
        {
            HomeAsGuest();
            int before = BrainPower;
            InAppBillingServiceConnection.PurchasesSucceedForTests(true);
            try
            {
                app.Host.Tap("btn_homeView_store");
                app.WaitFor("Brain Power x500");
                app.Host.Pick("pager", 0);
                app.Host.Tap("btn_price#0");
                Assert.Contains("TextView \"" + (before + 500) + "\"", app.WaitFor("\"" + (before + 500) + "\""));
                Assert.Equal(before + 500, BrainPower);
            }
            finally
            {
                InAppBillingServiceConnection.PurchasesSucceedForTests(false);
                Mvx.Resolve<IUserWalletStore>().Pay(CurrencyType.Energy, BrainPower - before);
                CloseShop();
            }
        }
    }
}
