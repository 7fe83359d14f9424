/*
 * Lets the user pick a gender from a list that starts with a localized "Gender" header and then
 * has one item per Gender.All entry, keyed by its Value and labelled by its Name. The chosen
 * string is turned back into a Gender with Gender.FromValue.
 */
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GenderSelectionDialogViewModel : SingleSelectionDialogViewModel<string, Gender>
    {
        public GenderSelectionDialogViewModel(Base.IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext, false)
        {
        }


        protected override IEnumerable<ListItem<string>> GetItems()
        {
            // With the header first, the list holds one more item than Gender.All.
            return new[] { ListItem<string>.Header(Resources.GetString("Gender")) }.Concat(Gender.All.Select(m => new ListItem<string>(m.Value, m.Name.ToString())));
        }

        protected override Gender GetSelectedItem(string selectedValue)
        {
            return Gender.FromValue(selectedValue);
        }
    }
}
