/*
 * Time-limited event services. StaticEventBase supplies the current time in Unix seconds.
 * ProductOfferMonitor takes the offered product from StaticEvents' current product event and hides
 * it once the user owns it. It gates an overlay on a stored last-offer timestamp plus a per-offer
 * flag in IDataStorage. JALNETROMonitor keeps a stored black-moves-first setting that only counts
 * while that event is active.
 */
using System;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android
{
	public abstract class StaticEventBase : Shared.Services.StaticEvent.IStaticEventBase
    {
        public long CurrentTimestamp => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public class ProductOfferMonitor : StaticEventBase, Shared.Services.StaticEvent.IProductOfferMonitor
    {
	    private ProductEvent productEvent;
		private Shared.Business.LocalizedProduct product;
        private readonly IUserInventory userInventory;
	    private readonly IDataStorage dataStorage;
	    private readonly IProductStore productStore;

	    public ProductOfferMonitor(IProductStore productStore, IUserInventory userInventory, IDataStorage dataStorage)
	    {
			productEvent = StaticEvents.GetProductEvent();
			SetProduct();
		    this.userInventory = userInventory;
		    this.dataStorage = dataStorage;
		    this.productStore = productStore;
	    }

	    private void SetProduct() => this.product = productEvent?.GetProduct(productStore);

		public Shared.Business.LocalizedProduct GetProduct()
	    {
		    // Resolves again while no product is held, so a later call can still pick one up.
		    if (product == null)
		    {
			    SetProduct();
		    }
			
		    // Returns null for an owned product, which also makes ShouldShowOverlay false.
		    return userInventory.HasProduct(product) ? null : product;
	    }

	    public void UpdateOverlay()
	    {
			// Records now as the last offer time and marks the current offer key as shown, which
			// ShouldShowOverlay reads as false.
			dataStorage.UpdateStoredObject("KeyProductOfferInterval", CurrentTimestamp.ToString());
			dataStorage.UpdateStoredObject(productEvent.ProductOfferKey, false);
		}

	    public bool ShouldShowOverlay
	    {
		    get
		    {
			    if (GetProduct() != null)
			    {
					var offerKey = productEvent?.GetProductOfferKey(dataStorage.GetStoredObject<string>("KeyProductOfferInterval"), CurrentTimestamp);
					// The event picks the offer key from the last stored timestamp and now. A null
					// key hides the overlay, and a key never written counts as not yet shown.
					return offerKey != null && (dataStorage.GetStoredObject<bool?>(offerKey) ?? true);
				}

			    return false;
		    }
		}

	    public string GetOverlayText()
		{
			var eventParams = productEvent?.GetOverlayParams();
			if (eventParams == null)
			{
				return null;
			}

			// The localized string for the event's key is used as a format string, with the
			// event's Time text as its {0}.
			return string.Format(Cirrious.CrossCore.Mvx.Resolve<Shared.Services.Localization.IResourceHandler>().GetString(eventParams.Value.Key), eventParams.Value.Time.ToString());

		}
    }

    public class JALNETROMonitor : StaticEventBase, Shared.Services.StaticEvent.IBBDOMonitor
    {
	    private IDataStorage dataStorage;

	    public JALNETROMonitor(IDataStorage dataStorage)
	    {
		    this.dataStorage = dataStorage;

	    }

	    public bool BlackMovesFirst
	    {
		    get
		    {
			    // Reads false whenever the event is inactive, while the setter stores the value
			    // regardless.
			    return IsActive && dataStorage.GetStoredObject<bool>("KeyGlobalBlackMovesFirst");
		    }
		    set
		    {
			    dataStorage.UpdateStoredObject("KeyGlobalBlackMovesFirst", value);
		    }
	    }

		public bool IsActive => StaticEvents.IsJALNETRO;
		public bool? EndsInLessThanADay => StaticEvents.EndsInLessThanADay(StaticEventType.JALNETRO);
    }
}
