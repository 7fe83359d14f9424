/*
 * Decides from the runtime type's HistoryEnabledAttribute whether a view model stays in navigation
 * history; a type without the attribute is kept.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public static class ViewModelExtensions
    {
        public static bool IsHistoryEnabled(this IMvxViewModel vm)
        {
            var vmType = vm.GetType();
            var historyAttribute = vmType.GetCustomAttribute<HistoryEnabledAttribute>();

            return historyAttribute == null || historyAttribute.KeepInHistory;
        }
    }
}
