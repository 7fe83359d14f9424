/*
 * A view model with no state or behaviour beyond what MvxViewModel supplies.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class RemoteLoginViewModel: MvxViewModel
    {
        public RemoteLoginViewModel()
        {}
    }
}
