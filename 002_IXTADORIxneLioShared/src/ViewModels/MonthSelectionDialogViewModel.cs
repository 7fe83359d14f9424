using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class MonthSelectionDialogViewModel : SingleSelectionDialogViewModel<int, Month>
    {
        public MonthSelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext, false)
        {
        }

        /// <summary>
        /// The first entry is a header row holding the prompt; the real choices follow in the order
        /// of Month.All, each keyed by its month number.
        /// </summary>
        protected override IEnumerable<ListItem<int>> GetItems()
        {
            return new[] { ListItem<int>.Header(Resources.GetString("SelectMonth")) }
                .Concat(Month.All.Select(m => new ListItem<int>(m.Number, m.Name.ToString())));
        }

        /// <summary>
        /// The key chosen in the list is a month number, which is turned back into a Month here.
        /// </summary>
        protected override Month GetSelectedItem(int monthNumber)
        {
            return Month.FromNumber(monthNumber);
        }
    }
}
