/*
 * Returns the MvvmCross view model of the view currently shown.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.UI.Views
{
    using Cirrious.MvvmCross.ViewModels;

    public interface IViewProvider
    {
        IMvxViewModel GetCurrentViewModel();
    }
}
