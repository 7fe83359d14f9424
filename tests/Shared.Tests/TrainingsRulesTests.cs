/*
 * Builds the trainings list from a small in-memory catalogue of one ad-free product and three
 * training videos, with no network. TrainingsProvider reads difficulty, price and video details
 * from each product's metadata JSON and asks the inventory what is owned. The last test runs the
 * training screen's start on a synchronization context that runs posted work at once and keeps any
 * exception, so an async failure cannot escape unnoticed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Services.Trainings;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// A device without network.
    /// </summary>
    public class Offline : INetworkConnectionStatusProvider
    {
        public bool IsNetworkAvailable() { return false; }
    }

    /// <summary>
    /// Runs what is posted at once and keeps what an async void method throws.
    /// </summary>
    public class CapturingSynchronizationContext : SynchronizationContext
    {
        /// <summary>
        /// Holds the last exception thrown by posted work; a later failure overwrites an earlier
        /// one.
        /// </summary>
        public Exception Error;

        public override void Post(SendOrPostCallback d, object state)
        {
            // Posted work runs inline on the posting thread, so an async void method's
            // continuations finish inside the call that started them. A throw is caught here
            // instead of taking down the process.
            try { d(state); } catch (Exception e) { Error = e; }
        }
    }

    /// <summary>
    /// A device whose camera records HD, so every video is fetched as it is named.
    /// </summary>
    public class HdDevice : IVideoQualityResolver
    {
        /// <summary>
        /// Returns the URL unchanged, so the tests can compare it to the metadata URL.
        /// </summary>
        public string ResolveUrl(string baseUrl) { return baseUrl; }
    }

    /// <summary>
    /// The trainings list built from the catalogue's training products and their metadata, with
    /// the player's inventory deciding what is unlocked.
    /// </summary>
    public class TrainingsRulesTests
    {
        private readonly ProductStore productStore;
        private readonly IUserInventory inventory;
        private readonly TrainingsProvider trainings;

        /// <summary>
        /// Builds a training product whose metadata carries the free flag, the difficulty, the file
        /// name (store id plus ".mp4"), a video URL and a length of 300 seconds. For
        /// ("intermediate_02", 1, false) this gives Id "training-intermediate_02" and file
        /// "intermediate_02.mp4", and the lookup test expects difficulty Intermediate.
        /// </summary>
        private static LocalizedProduct Training(string storeId, int difficulty, bool free)
        {
            return new LocalizedProduct
            {
                Id = "training-" + storeId, Name = storeId, ProductType = ProductTypes.TrainingVideo, ProductCategory = ProductCategory.StoreProduct,
                Active = true, AndroidProductId = storeId,
                Metadata = "{\"free\":" + (free ? "true" : "false") + ",\"difficulty\":" + difficulty + ",\"videoFilename\":\"" + storeId + ".mp4\",\"url\":\"http://127.0.0.1:5080/videos/" + storeId + ".mp4\",\"secondsLength\":300}"
            };
        }

        public TrainingsRulesTests()
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            // One storage backs the product store and both inventories, so a product added to the
            // inventory is seen by the provider.
            var storage = new DataStorage(new MemoryKeyValueStore());
            // A context built over an empty store, so no user is signed in.
            var signedOut = new AuthenticationContext(new MemoryKeyValueStore());
            productStore = new ProductStore(storage);
            productStore.Update(new[]
            {
                new LocalizedProduct { Id = "ad-free", Name = "ad-free", ProductType = ProductTypes.AdFree, ProductCategory = ProductCategory.StoreProduct, Active = true, AndroidProductId = "ad_free" },
                Training("beginner_03", 0, true),
                Training("intermediate_02", 1, false),
                Training("expert_01", 3, false)
            }.ToList(), true);
            // The adapter joins the internal and external inventories behind one IUserInventory.
            inventory = new UserInventoryAdapter(
                new UserInternalInventory(storage, productStore, Platforms.Android, signedOut),
                new UserExternalInventory(storage, productStore, Platforms.Android, signedOut));
            var events = new PromotionalEventProvider(null, new Offline(), signedOut, storage);
            trainings = new TrainingsProvider(inventory, events, new HdDevice(), productStore, Platforms.Android);
        }

        [Fact]
        public async Task TrainingsAreGroupedByDifficultyAndOnlyBoughtOnesUnlock()
        {
            // Only the expert training is bought.
            inventory.AddProduct(productStore.Get().Single(p => p.Id == "training-expert_01"));

            var list = await trainings.GetTrainings();

            // Each difficulty gets a header row ahead of its trainings, ordered by difficulty 0,
            // 1, 3.
            Assert.Equal(new[] { "Beginner lessons", "beginner_03", "Intermediate lessons", "intermediate_02", "Expert lessons", "expert_01" }, list.Select(t => t.Title));
            Assert.Equal(new[] { TrainingRowType.Header, TrainingRowType.Free, TrainingRowType.Header, TrainingRowType.Premium, TrainingRowType.Header, TrainingRowType.Premium }, list.Select(t => t.RowType));
            // Only the bought training is expected unlocked; even the free one reads false here.
            Assert.Equal(new[] { false, false, true }, list.Where(t => t.RowType != TrainingRowType.Header).Select(t => t.Unlocked));
        }

        [Fact]
        public async Task TrainingIsFoundByProductWithItsVideo()
        {
            var training = await trainings.GetTraining("training-intermediate_02");

            Assert.Equal(TrainingDifficulty.Intermediate, training.Difficulty);
            Assert.False(training.Free);
            Assert.Equal("http://127.0.0.1:5080/videos/intermediate_02.mp4", training.Url);
            Assert.Equal("intermediate_02.mp4", training.VideoFilename);
            // A product that is not a training gives null rather than an exception.
            Assert.Null(await trainings.GetTraining("ad-free"));
        }

        [Fact]
        public void ATrainingThatCannotBeLoadedLeavesTheScreenEmpty()
        {
            var errors = new CapturingSynchronizationContext();
            // Set before the view model is built so that its async work posts to the capturing
            // context.
            SynchronizationContext.SetSynchronizationContext(errors);
            var training = new TrainingViewModel(trainings, new DialogCallbackService(), inventory, null, null, new Offline(), null, productStore, new AuthenticationContext(new MemoryKeyValueStore()));
            // Points the screen at a product that is not a training.
            training.Init("ad-free");

            training.Start();
            // Cleared so later code on this thread does not post into the capturing context.
            SynchronizationContext.SetSynchronizationContext(null);

            Assert.Null(training.CurrentTraining);
            // No exception reached the context, so the missing training was handled without
            // throwing.
            Assert.Null(errors.Error);
        }
    }
}
