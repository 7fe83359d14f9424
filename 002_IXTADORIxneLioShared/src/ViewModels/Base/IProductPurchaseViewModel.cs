/*
 * Contract for view models that supply a product and receive the purchase outcome.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Base {
    public interface IProductPurchaseViewModel {
        void ReturnedFromPurchase(bool result, Business.LocalizedProduct product);
        Business.LocalizedProduct GetProduct();
    }
}
