/*
 * Contract for the product offer overlay: the product, its visibility, its text and refreshing it.
 */
using System;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Services.StaticEvent {
    public interface IProductOfferMonitor {
        LocalizedProduct GetProduct();
        void UpdateOverlay();
        bool ShouldShowOverlay { get; }
        String GetOverlayText();
    }
}
