/*
 * A dialog that returns a RallaraAge. After Start it waits 700 ms on a background task, then loads
 * the game difficulties, leaving out LevelUpgradeDiffficultyViewModel instances. Choosing an entry
 * closes the dialog with that entry's BaseAge.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using Base;
    using IXTADOR.IxneLio.Shared.Navigation;
    using Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    [GoogleAnalytics("Rallara Age Selection Dialog view")]
    public class RallaraAgeSelectionDialogViewModel : BaseDialogViewModel<RallaraAge>
    {
        private readonly IGameDifficultiesProvider gameDifficultiesProvider;

        public IEnumerable<GameDifficultyViewModel> Items
        {
            get
            {
                return this.items;
            }
            // Raising the notification here is how the view learns that the delayed list has
            // arrived. The assignment happens on the thread-pool thread started in Start.
            set
            {
                this.items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Starts as an empty list, so bindings have a non-null collection to show before loading
        /// finishes.
        /// </summary>
        private IEnumerable<GameDifficultyViewModel> items = new List<GameDifficultyViewModel>();

        public RallaraAgeSelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IGameDifficultiesProvider gameDifficultiesProvider) :
            base(dialogService, authenticationContext)
        {
            this.gameDifficultiesProvider = gameDifficultiesProvider;

            selectItem = new Command<GameDifficultyViewModel>(
                (difficulty) => 
                {
                    // The parameter must be non-null, because BaseAge is read from it directly.
                    CloseDialog(difficulty.BaseAge);
                });
        }

        private readonly Cirrious.MvvmCross.ViewModels.MvxCommand<GameDifficultyViewModel> selectItem;

        public override void Start()
        {
            base.Start();

            // The task is not awaited, so Start returns right away and Items is replaced about 700
            // ms later.
            Task.Run(async () =>
            {
                await Task.Delay(700);
                // The Where query is lazy: the type test runs again each time a binding enumerates
                // Items.
                Items = this.gameDifficultiesProvider.GetGameDifficulties().Where(d => !(d is LevelUpgradeDiffficultyViewModel));
            });
        }

        public ICommand SelectItem { get { return selectItem; } }
    }
}
