/*
 * Holds product metadata read from JSON through Newtonsoft attributes. Bundle metadata lists the
 * product ids it contains plus an optional purchase message, and training bundles add a
 * difficulty. Single-training metadata carries media file names, a length in seconds, a URL and a
 * password. Each class answers IsValid for IProductMetaData, and bundle metadata also defines
 * equality on its included ids.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model
{
    public class ProductBundleMetaData : IProductMetaData
    {
        [JsonProperty("purchaseMessage")]
        public string PurchaseMessage { get; set; }

        /// <summary>
        /// Required.Always makes deserialization throw when "includedProducts" is missing or null.
        /// </summary>
        [JsonProperty("includedProducts", Required = Required.Always)]
        public System.Collections.Generic.IEnumerable<string> IncludedProducts { get; set; }

        /// <summary>
        /// Ignores PurchaseMessage. The counts must match and no id here may be absent from the
        /// other list. Duplicates are not paired one-to-one, so {a,a,b} and {a,b,b} compare equal.
        /// </summary>
        public bool Equals(ProductBundleMetaData other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return IncludedProducts.Count() == other.IncludedProducts.Count() &&
                   !IncludedProducts.Except(other.IncludedProducts).Any();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type check means a TrainingBundleMetaData never equals a plain
            // ProductBundleMetaData through this overload. The typed overload above has no such
            // check.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((ProductBundleMetaData)obj);
        }

        /// <summary>
        /// Valid only when at least one included product id is present.
        /// </summary>
        public bool IsValid()
        {
            return IncludedProducts != null && IncludedProducts.Any();
        }
    }

    public class TrainingBundleMetaData : ProductBundleMetaData
    {
        [JsonProperty("difficulty")]
        public TrainingDifficulty Difficulty { get; set; }
    }

    public class TrainingMetaData : IProductMetaData
    {
        [JsonProperty("free")]
        public bool IsFree { get; set; }

        [JsonProperty("difficulty")]
        public TrainingDifficulty Difficulty { get; set; }

        [JsonProperty("imageFilename")]
        public string ImageFileName { get; set; }

        [JsonProperty("thumbnailFilename")]
        public string ThumbnailFileName { get; set; }

        [JsonProperty("videoFilename")]
        public string VideoFileName { get; set; }

        [JsonProperty("secondsLength")]
        public int SecondsLength { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// Reports valid whatever the field values are.
        /// </summary>
        public bool IsValid()
        {
            return true;
        }
    }
}
