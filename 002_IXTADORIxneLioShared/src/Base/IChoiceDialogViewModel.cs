/*
 * Contract for a two-button choice dialog: four text properties plus accept and cancel commands.
 */
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.Base
{
    public interface IChoiceDialogViewModel
    {
        Literal Header { get; set; }
        Literal Text { get; set; }
        Literal AcceptButtonText { get; set; }
        Literal CancelButtonText { get; set; }

        ICommand Accept { get; }
        ICommand Cancel { get; }
    }
}
