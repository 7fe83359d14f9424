/*
 * Keeps the localized product list in device storage under one key and answers queries over it.
 * Every query starts from Get, which reads the whole stored list under a lock and returns an empty
 * sequence when nothing is stored, then filters that list with LINQ: by requested ids, by shop
 * visibility, by currency type or by training video type. Update writes the whole list back, and
 * Bootstrap only seeds storage while it still holds no products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    public class ProductStore : IProductStore
    {
        /// <summary>
        /// The entire product list is stored as one object under this key.
        /// </summary>
        public const string ProductStorekey = "LocalizedProducts";
        protected IDataStorage dataStore;
        /// <summary>
        /// Serializes reads and writes of the stored list made through this instance.
        /// </summary>
        private object locker = new object();

        public ProductStore(IDataStorage dataStorage)
        {
            dataStore = dataStorage;
        }

        public IEnumerable<LocalizedProduct> Get()
        {
            lock (locker)
            {
                // The list is read from storage on every call, so each query sees the latest saved
                // products.
                var products = dataStore.GetStoredObject<IEnumerable<LocalizedProduct>>(ProductStorekey);

                return products ?? Enumerable.Empty<LocalizedProduct>();
            }
        }

        public IEnumerable<LocalizedProduct> Get(IEnumerable<string> productIds, Action<string> productNotFound = null)
        {
            var products = Get().ToList();
            //Checks if product was found in store (otional)
            if (productNotFound != null)
            {
                foreach (var pid in productIds)
                {
                    // Blank ids never trigger the callback, but they still take part in the filter
                    // below.
                    if (!string.IsNullOrWhiteSpace(pid))
                    {
                        //product ID is missing in data store
                        var product = products.FirstOrDefault(p => p.Id == pid);
                        if (product == null)
                        {
                            productNotFound?.Invoke(pid);
                        }
                    }
                }
            }
            // Results keep the stored order, and requested ids with no stored product are simply
            // absent.
            return products.Where(p => productIds.Contains(p.Id));
        }

        public void Update(IEnumerable<LocalizedProduct> products, bool overrideExisting)
        {
            var storedProducts = Get();

            lock (locker)
            {
                // Do not save empty arrays
                if (overrideExisting || !storedProducts.Any())
                {
                    dataStore.UpdateStoredObject(ProductStorekey, products);
                }
            }
        }

        public IEnumerable<LocalizedProduct> GetShopProducts()
        {
            var products = Get();

            // The first filter keeps active products flagged as visible in the shop whose category
            // is Login, Production or Trial.
            var shopProducts = products.Where(p => p.Active == true
                                                   && p.VisibleInShop
                                                   && (p.ProductCategory == ProductCategory.Login
                                                       || p.ProductCategory == ProductCategory.Production
                                                       || p.ProductCategory == ProductCategory.Trial));

            // Currency products (Token and Gold) and Default products never appear in the shop
            // list.
            shopProducts = shopProducts.Where(p => p.ProductType != ProductTypes.Default
                                                   && p.ProductType != ProductTypes.Token
                                                   && p.ProductType != ProductTypes.Gold);


                                                   
            return shopProducts;
        }

        public async Task<IEnumerable<LocalizedProduct>> GetShopProductsAsync()
        {
            // Start schedules the read on the current task scheduler, normally the thread pool, so
            // the storage read does not run on the caller's thread.
            var task = new Task<IEnumerable<LocalizedProduct>>(GetShopProducts);
            task.Start();
            return await task;
        }

        public Dictionary<ProductTypes, string> GetCurrencyProductsIds()
        {
            var products = Get();
            // ToDictionary throws if two Login products share the Token type or the Gold type;
            // BrainPowerWalletHistory.Synchronize only syncs when a Token entry exists.
            var currencyProducts = products.Where(p => (p.ProductType == ProductTypes.Token ||
                                                            p.ProductType == ProductTypes.Gold)
                                                           && p.ProductCategory == ProductCategory.Login)
                                               .ToDictionary(p => p.ProductType, p => p.Id);

            return currencyProducts;
        }

        public IEnumerable<LocalizedProduct> GetTrainingVideos()
        {
            var products = Get();

            // Training videos are not filtered on shop visibility or category.
            var trainingVideos = products.Where(p => p.Active == true
                                                   && p.ProductType == ProductTypes.TrainingVideo);



            return trainingVideos;
        }

        public void Bootstrap(List<LocalizedProduct> products)
        {
            Update(products, false);
        }


    }
}
