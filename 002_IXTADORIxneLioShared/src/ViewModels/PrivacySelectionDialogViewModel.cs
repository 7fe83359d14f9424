/*
 * Offers a single choice between public and private profile privacy. GetItems supplies a header
 * row, then a row valued false for public and a row valued true for private. GetSelectedItem
 * passes the chosen bool to ProfilePrivacy.FromValue to form the dialog result.
 */
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class PrivacySelectionDialogViewModel : SingleSelectionDialogViewModel<bool, ProfilePrivacy>
    {
        public PrivacySelectionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext, false)
        { }

        protected override IEnumerable<ListItem<bool>> GetItems()
        {
            return new[] { ListItem<bool>.Header(Resources.GetString("PrivacyText")) }
                .Concat(new[]
                        {
                            new ListItem<bool>(false, Resources.GetString("PrivacyPublic")),
                            new ListItem<bool>(true, Resources.GetString("PrivacyPrivate"))
                        });
        }

        protected override ProfilePrivacy GetSelectedItem(bool value)
        {
            return ProfilePrivacy.FromValue(value);
        }
    }
}
