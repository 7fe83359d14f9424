/*
 * Product offer banner dialog. The highlighted section is fixed to Default, and Description reads
 * the offer monitor's overlay text on every access.
 */
using IXTADOR.IxneLio.Shared.Services.StaticEvent;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew
{
    public class WhatsNewProductBannerDialogViewModel : WhatsNewDialogViewModelBase
    {
        private readonly IProductOfferMonitor poMonitor;

        public string Description => poMonitor.GetOverlayText();

        public WhatsNewProductBannerDialogViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IProductOfferMonitor poMonitor) : base(dialogService, authenticationContext, HighlightedSection.Default)
        {
            this.poMonitor = poMonitor;
        }
    }
}
