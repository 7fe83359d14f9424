/*
 * Turns the product store's training products into one flat list for display. Products are mapped
 * to Training objects and then grouped in a fixed order: beginner, intermediate, advanced and
 * expert. Each group is a header row followed by its courses. For each course, ownership is
 * checked against the user's inventory, the row type and download flags are set, and the video URL
 * is resolved. During a current promotional event, non-free courses can be hidden. Both lookup by
 * product id and refresh rebuild the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Localization;

using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.Trainings
{
    /// <summary>
    /// Builds the flat training list shown to the user: per difficulty, a header row followed by
    /// that level's courses, taken from the store's training products.
    /// </summary>
    public class TrainingsProvider: ITrainingsService
    {
        /// <summary>
        /// Not injected; it is filled lazily through the Resources property.
        /// </summary>
        private IResourceHandler _resources;
        private readonly IUserInventory _userInventory;
        private readonly IPromotionalEventProvider _eventProvider;
        private readonly IVideoQualityResolver _videoQualityResolver;
        private readonly IProductStore _productStore;
        private readonly Platforms _platform;

        private IResourceHandler Resources
        {
            // Resolved from the Mvx container on first access and then cached, so an
            // IResourceHandler must be registered by then.
            get { return _resources ?? (_resources = Mvx.Resolve<IResourceHandler>()); }
        }

        public TrainingsProvider(IUserInventory userInventory, 
                                 IPromotionalEventProvider eventProvider, 
                                 IVideoQualityResolver videoQualityResolver, 
                                 IProductStore productStore,
                                 Platforms platform)
        {
            _userInventory = userInventory;
            _eventProvider = eventProvider;
            _videoQualityResolver = videoQualityResolver;
            _productStore = productStore;
            _platform = platform;
        }

        /// <summary>
        /// Rebuilds the full list on every call and returns the first row whose ProductId matches,
        /// or null if none does.
        /// </summary>
        public async Task<Training> GetTraining(string productId)
        {
            var trainings = await GetTrainings();

            return trainings.FirstOrDefault(t => t.ProductId == productId);
        }

        public async Task<IList<Training>> GetTrainings()
        {
            var products = _productStore.Get().Where(p => p.ProductType == ProductTypes.Training);
            var allTrainings = products.Select(GetEntity).ToList();
            var result = new List<Training>();

            // The order of these calls sets the display order, and a difficulty with no remaining
            // courses adds nothing, so no empty headers appear.
            result.AddRange(await GetItems(allTrainings, TrainingDifficulty.Begginer, Resources.GetString("BeginnerLessons")));
            result.AddRange(await GetItems(allTrainings, TrainingDifficulty.Intermediate, Resources.GetString("IntermediateLessons")));
            result.AddRange(await GetItems(allTrainings, TrainingDifficulty.Advanced, Resources.GetString("AdvancedLessons")));
            result.AddRange(await GetItems(allTrainings, TrainingDifficulty.Expert, Resources.GetString("ExpertLessons")));

            return result;
        }

        /// <summary>
        /// Changes the passed-in Training objects in place (unlock state, row type, download flags
        /// and URL) instead of copying them.
        /// </summary>
        private async Task<IEnumerable<Training>> GetItems(IEnumerable<Training> trainings, TrainingDifficulty trainingDifficulty, string title)
        {
            var result = new List<Training>();
            var selectedTrainings = trainings.Where(t => t.Difficulty == trainingDifficulty);
            Training[] items = selectedTrainings as Training[] ?? selectedTrainings.ToArray();
			
            // No courses at this level, so it returns before the store and event settings are
            // queried.
            if (!items.Any()) 
                return result;
			
            result.Add(GetHeader(trainingDifficulty, title));
            var products = _productStore.Get();
            var eventSettings = await _eventProvider.GetCurrentEventSettings();

            foreach (var training in items)
            {
                // While purchases are free under an event, only courses marked Free are kept;
                // otherwise every course is kept.
                if (!eventSettings.IsPurchaseFree || training.Free)
                {
                    // Compares each product's store id for the running platform type with the
                    // course's ProductKey, and products without a store id for that platform are
                    // skipped.
                    var product = products.FirstOrDefault(p => p.GetStoreId(App.SystemSettings.PlatformType) != null && p.GetStoreId(App.SystemSettings.PlatformType).Equals(training.ProductKey));
                    training.Unlocked = product != null && _userInventory.HasProduct(product);
                    training.RowType = (training.Free ? TrainingRowType.Free : TrainingRowType.Premium);
                    training.IsDownloading = false;
                    training.IsDownloadError = false;
                    training.Url = _videoQualityResolver.ResolveUrl(training.Url);
                    result.Add(training);
                }
            }

            // Only the header was added, so the header is dropped as well. For example, if 3
            // beginner courses are all non-free during a free-purchase event, the result is empty;
            // if 1 of them is free, the header plus that course are returned.
            return result.Count == 1 ? new List<Training>(): result;
        }

        private Training GetHeader(TrainingDifficulty trainingDifficulty, string title)
        {
            return new Training
            {
                Title = title,
                Difficulty = trainingDifficulty,
                RowType = TrainingRowType.Header
            };
        }

        public async Task<IList<Training>> UpdateTrainings()
        {
            var trainings = await GetTrainings();
            return trainings;
        }

        /// <summary>
        /// Used as the Select projection in GetTrainings; mapping uses the injected platform value.
        /// </summary>
        private Training GetEntity(LocalizedProduct p)
        {
            return Training.FromProduct(p, _platform);
        }
    }
}
