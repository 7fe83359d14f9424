/*
 * Shows a list of trainings and opens one training when a row is picked. The list loads when the
 * view model starts and reloads each time the user inventory raises InventoryUpdated. Both paths
 * go through UpdateTrainings, which replaces Items only when the service returns a non-null list.
 * Init receives a difficulty that the view can bind to for scrolling. The inventory subscription
 * made in the constructor is removed in Dispose.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Trainings;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Trainings with me")]
    public class TrainingsListViewModel : BaseViewModel
    {
        MvxSubscriptionToken progressToken;
        private string _selectedValue;
        private readonly ITrainingsService _trainingsService;
        private readonly IUserInventory userInventory;
        private TrainingDifficulty scrollToDificulty;
        private IList<Training> _items;
        protected IMvxCommand selectItem;
        public TrainingDifficulty ScrollToDificulty
        {
            get { return scrollToDificulty; }
            set
            {
                // The value is always stored, but a change is announced only for difficulties
                // other than Beginner, so a bound view is not told when Beginner is set.
                scrollToDificulty = value;
                if (value != TrainingDifficulty.Beginner)
                    RaisePropertyChanged(() => ScrollToDificulty);
            }
        }
        public TrainingsListViewModel(
            ITrainingsService trainingsService,
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IUserInventory userInventory) : base(dialogService, authenticationContext)
        {
            _trainingsService = trainingsService;
            this.userInventory = userInventory;
            // This handler keeps the view model reachable from the inventory until Dispose removes
            // it.
            this.userInventory.InventoryUpdated += OnPurchaseAdded;
            selectItem = new Command<Training>(itemToBeSelected =>
            {
                // Header rows have no training to open, so a tap on one does nothing.
                if (itemToBeSelected.RowType == TrainingRowType.Header)
                    return;
                _selectedValue = itemToBeSelected.ProductId;
                ShowViewModel<TrainingViewModel>(new { productId = _selectedValue });
            });
        }
        public override async void Start() 
        {
            await UpdateTrainings();
        }
        public void Init(TrainingDifficulty difficulty)
        {
            ScrollToDificulty = difficulty;
        }
        private async void OnPurchaseAdded(object sender, System.EventArgs e)
        {
            await UpdateTrainings();
        }

        private async Task<bool> UpdateTrainings()
        {
            // A null result leaves the current Items unchanged and yields false.
            var trainings = await InvokeService(() => _trainingsService.UpdateTrainings(), false);
            if (trainings != null)
            {
                Items = trainings;
                return true;
            }
            else
            {
                return false;
            }
        }
        #region Property Binded
        public IList<Training> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }
        public IMvxCommand SelectItem
        {
            get
            {
                return selectItem;
            }
        }
        #endregion

        
        #region Dispose

        public override void Dispose()
        {
            // Must run before base disposal so inventory updates stop triggering reloads on a
            // disposed instance.
            userInventory.InventoryUpdated -= OnPurchaseAdded;
            base.Dispose();
        }

        #endregion
    }
}
