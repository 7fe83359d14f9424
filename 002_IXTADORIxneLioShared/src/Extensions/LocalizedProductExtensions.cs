/*
 * Resolves platform store ids for products and sorts products into inventory or consumable groups
 * by their ProductType. It also reads the JSON Metadata string to detect bundles and list the
 * products they include. The two metadata readers differ: TryGetParseMetaData only checks that the
 * JSON deserializes, while TryGetMetaData also requires IsValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class LocalizedProductExtensions
    {
        public static string GetStoreId(this LocalizedProduct product, Platforms platform, bool useDebugProductId = false)
        {
            if (platform == Platforms.Android)
            {
                return product.AndroidProductId;
            }
            if (platform == Platforms.Ios)
            {
                return product.IosProductId;
            }
            // Any platform other than Android or Ios gets an empty store id, and ToProductInfo
            // passes that empty id on unchanged.
            return string.Empty;
        }

        public static ProductInfo ToProductInfo(this LocalizedProduct product, Platforms platform, bool useDebugProductId = false)
        {
            // The price becomes text through its default ToString, so its format follows that type
            // and the current culture.
            return new ProductInfo(product.GetStoreId(platform, useDebugProductId), product.Name, product.Price.ToString());
        }

        /// <summary>
        /// True only for the nine listed product types. Each type tested here should match how
        /// purchases of it are handled elsewhere.
        /// </summary>
        public static bool IsInventoryProduct(this LocalizedProduct product)
        {
            return product.ProductType == ProductTypes.UnLimitedSingePlayGames ||
                   product.ProductType == ProductTypes.ProAccountUnlimitedGames ||
                   product.ProductType == ProductTypes.Spellbook ||
                   product.ProductType == ProductTypes.SubscriptionBookModel2 ||
                   product.ProductType == ProductTypes.ChallengeUnlimited ||
                   product.ProductType == ProductTypes.RefundableEconomySetOfManaBooks ||
                   product.ProductType == ProductTypes.FreeManaPack ||
                   product.ProductType == ProductTypes.ChessHintsPack ||
                   product.ProductType == ProductTypes.PrivatePlayCode;
        }

        public static bool IsConsumablePurchase(this LocalizedProduct product)
        {
            return product.ProductType == ProductTypes.ManaPack || product.ProductType == ProductTypes.ImmediateLevelUp;
        }

        /// <summary>
        /// The deserialized object is thrown away and IsValid is not checked. So IsBundle can be
        /// true for metadata that GetBundledProductIds rejects, and that product then reports an
        /// empty id list.
        /// </summary>
        public static bool TryGetParseMetaData<T>(this LocalizedProduct product)
        {
            var result = false;

            // Null or empty metadata returns false without any parsing attempt.
            if (product.Metadata.IsNullOrEmpty())
            {
                return result;
            }

            // Any deserialization exception is swallowed and leaves the result false.
            try
            {
                JsonConvert.DeserializeObject<T>(product.Metadata);
                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        public static bool TryGetMetaData<T>(this LocalizedProduct product, out T data) where T : IProductMetaData
        {
            var result = false;
            // data is reset to default before each early return, so a false result never carries a
            // partly read object.
            data = default(T);

            if (product.Metadata.IsNullOrEmpty())
            {
                return result;
            }

            try
            {
                data = JsonConvert.DeserializeObject<T>(product.Metadata);

                // Metadata that parses but fails IsValid is treated the same as metadata that
                // cannot be parsed.
                if (!data.IsValid())
                {
                    data = default(T);
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        public static bool IsBundle(this LocalizedProduct product)
        {
            return product.TryGetParseMetaData<ProductBundleMetaData>();
        }

        public static IEnumerable<string> GetBundledProductIds(this LocalizedProduct product)
        {
            ProductBundleMetaData data;
            if (product.TryGetMetaData<ProductBundleMetaData>(out data))
            {
                return data.IncludedProducts;
            }

            // Products without valid bundle metadata give an empty sequence rather than null.
            return Enumerable.Empty<string>();
        }
    }
}
