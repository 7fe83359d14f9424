/*
 * Converts billing-library purchase and product objects into the shared app models. Purchase times
 * are turned from epoch milliseconds into UTC DateTime values.
 */
using System;

using Xamarin.InAppBilling;

using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Common
{
	/// <summary>
	/// Class.
	/// </summary>
	public static class PurchaseExtensions
    {
        /// <summary>
        /// From the unix time.
        /// </summary>
        public static DateTime FromUnixTime(long unixTime)
        {
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The input is read as milliseconds, not seconds: 1500 yields the epoch plus 1.5
            // seconds.
            return epoch.AddMilliseconds(unixTime);
        }

        /// <summary>
        /// Converts to productpurchase.
        /// </summary>
        public static ProductPurchase ConvertToProductPurchase(this Purchase purchase)
        {
            if (purchase == null)
            {
                // A null purchase maps to null rather than throwing.
                return null;
            }
            return new ProductPurchase(purchase.ProductId, FromUnixTime(purchase.PurchaseTime), purchase.PurchaseToken);
        }

        /// <summary>
        /// Converts to product.
        /// </summary>
        public static Product ConvertToProduct(this ProductInfo productInfo)
        {
            var product = new Product();

            product.ProductId = productInfo.StoreProductId;
            // Every converted product is tagged "inapp", whatever the store item is.
            product.Type = "inapp";
            product.Price = productInfo.Price;
            product.Title = productInfo.Name;

            return product;
        }
    }
}
