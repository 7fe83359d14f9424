/*
 * A dialog for choosing a month within a given year of age. The constructor takes one snapshot of
 * the user's trophies. InitFromBundle then builds twelve month items for the year passed in the
 * bundle, attaching a trophy icon where the snapshot has one for that exact age. Selecting an item
 * closes the dialog with that item's age.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using global::IXTADOR.IxneLio.Shared.Navigation;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Base;
    using Cirrious.MvvmCross.ViewModels;
    using Model;

    [GoogleAnalytics("Rallara Month Selection dialog")]
    public class RallaraMonthSelectionDialogViewModel : BaseDialogViewModel<RallaraAge>
    {
        private RallaraAge baseAge;
        private readonly IUserTrophiesStore trophiesStore;
        private readonly IReadOnlyDictionary<RallaraAge, TrophyKind> trophies;
        private readonly MvxCommand<RallaraMonthItem> selectItem;
        private readonly IList<RallaraMonthItem> items;

        public RallaraMonthSelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IUserTrophiesStore trophiesStore)
            : base(dialogService, authenticationContext)
        {
            this.trophiesStore = trophiesStore;

            // Read only once, so trophies earned while the dialog is open do not appear on its
            // items.
            this.trophies = this.trophiesStore.Get();

            this.items = new List<RallaraMonthItem>();

            selectItem = new MvxCommand<RallaraMonthItem>(
                (difficulty) =>
                {
                    CloseDialog(difficulty.Age);
                });
        }

        /// <summary>
        /// Backed by a plain List with no change notification, so the items must be added in
        /// InitFromBundle before the view binds to them.
        /// </summary>
        public IEnumerable<RallaraMonthItem> Items { get { return this.items; } } 

        public ICommand SelectItem { get { return selectItem; } }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            // The bundle must contain "rallaraYears"; without it the dictionary lookup throws
            // before any month items are built.
            this.baseAge = RallaraAge.Parse(parameters.Data["rallaraYears"]);

            // Items is never cleared here, so each call adds another twelve entries. Only
            // baseAge.Years is used; any months in the parsed age are ignored. For example, if
            // Years = 5, the items run from 5 years 0 months to 5 years 11 months.
            for (var month = 0; month <= 11; month++)
            {
                var age = RallaraAge.FromYearsAndMonths(baseAge.Years, month);
                TrophyKind trophy;
                // Gets an icon only when the snapshot holds a key equal to the computed age.
                // Otherwise the item is created with a null icon.
                this.items.Add(this.trophies.TryGetValue(age, out trophy) ? new RallaraMonthItem(age, new TrophyIcon(trophy)) : new RallaraMonthItem(age, null));
            }
            // Called only after the items exist.
            base.InitFromBundle(parameters);
        }
    }
}
