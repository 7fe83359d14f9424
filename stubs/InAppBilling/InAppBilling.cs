// Stand-in for Xamarin in-app billing (Xamarin.InAppBilling): the store lists the app's products with their prices
// and every purchase fails (the app stays unpaid); only a test's own call to PurchasesSucceedForTests may make
// purchases succeed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.InAppBilling
{
    public static class ItemType { public const string Product = "inapp", Subscription = "subs"; }
    public class Product
    {
        public string ProductId { get; set; }
        public string Title { get; set; }
        public string Price { get; set; }
        public string Type { get; set; } = ItemType.Product;
        public override string ToString() => $"[Product: ProductId={ProductId}, Title={Title}, Price={Price}]";
    }
    public class Purchase
    {
        public string ProductId { get; set; }
        public long PurchaseTime { get; set; }
        public string DeveloperPayload { get; set; }
        public string PurchaseToken { get; set; }
    }
    /// <summary>The billing connection: it connects, lists the store's products, and answers every purchase as failed.</summary>
    public class InAppBillingServiceConnection
    {
        static bool succeedForTests;
        /// <summary>For a test's own use only: makes purchases succeed.</summary>
        public static void PurchasesSucceedForTests(bool succeed) => succeedForTests = succeed;
        public InAppBillingServiceConnection(Activity activity, string publicKey) { BillingHandler = new InAppBillingHandler(); }
        public bool Connected { get; private set; }
        public InAppBillingHandler BillingHandler { get; }
        public event Action OnConnected;
        public event Action OnDisconnected;
        /// <summary>
        /// Connects at once and raises OnConnected before returning, unlike the library, which
        /// binds to the Play billing service and connects later.
        /// </summary>
        public void Connect() { Connected = true; OnConnected?.Invoke(); }
        public void Disconnect() { Connected = false; OnDisconnected?.Invoke(); }
        public class InAppBillingHandler
        {
            /// <summary>The store's listing: the products set up for the app, with the price the store shows.</summary>
            static readonly Product[] listing =
            {
                new Product { ProductId = "brain_power_500", Title = "Brain Power x500", Price = "€0.99" },
                new Product { ProductId = "brain_power_2000", Title = "Brain Power x2000", Price = "€2.99" },
                new Product { ProductId = "starter_pack", Title = "Starter Pack", Price = "€3.99" },
                new Product { ProductId = "ad_free_upgrade", Title = "No ads", Price = "€1.99" },
                new Product { ProductId = "set_of_77_extra_levels", Title = "Extra levels", Price = "€4.99" },
                new Product { ProductId = "magnometer", Title = "Magnometer", Price = "€2.49" },
                new Product { ProductId = "beginner_03", Title = "Check & Checkmate", Price = "€1.99" },
                new Product { ProductId = "intermediate_02", Title = "The Initiative", Price = "€1.99" },
                new Product { ProductId = "intermediate_03", Title = "The King Hunt", Price = "€1.99" },
                new Product { ProductId = "advanced_01", Title = "The Evergreen Game", Price = "€1.99" }
            };
            readonly List<Purchase> purchases = new List<Purchase>();
            public event Action<Purchase> OnProductPurchased;
            public event Action<int, string> OnProductPurchasedError;
            /// <summary>
            /// Answers from the fixed listing here rather than from Google Play: a product comes
            /// back only if its Type equals itemType and skuList holds its id, so asking for
            /// Subscription gives an empty list.
            /// </summary>
            public Task<IList<Product>> QueryInventoryAsync(IList<string> skuList, string itemType) => Task.FromResult<IList<Product>>(listing.Where(p => p.Type == itemType && skuList.Contains(p.ProductId)).ToList());
            public IList<Purchase> GetPurchases(string itemType) => new List<Purchase>(purchases);
            public void BuyProduct(Product product) => BuyProduct(product?.ProductId, product?.Type, "");
            public void BuyProduct(string sku, string itemType, string payload)
            {
                if (succeedForTests) { var p = new Purchase { ProductId = sku, PurchaseToken = Guid.NewGuid().ToString("N"), PurchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), DeveloperPayload = payload }; purchases.Add(p); OnProductPurchased?.Invoke(p); return; }
                OnProductPurchasedError?.Invoke(3, "Billing is unavailable on this device: no payment was taken.");
            }
            public bool ConsumePurchase(Purchase purchase) => purchases.Remove(purchase);
            public bool ConsumePurchase(string token) => purchases.RemoveAll(p => p.PurchaseToken == token) > 0;
            public void HandleActivityResult(int requestCode, Result resultCode, Intent data) { }
        }
    }
}
