/*
 * Records a store product id for exactly one platform: the constructor stores the id in the
 * Android or the iOS field and leaves the other null.
 */
using Newtonsoft.Json;
using System;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class LegacyProduct
    {
        [JsonProperty(PropertyName = "androidProductId")]
        public readonly string AndroidProductId;

        [JsonProperty(PropertyName = "iosProductId")]
        public readonly string IosProductId;

        public LegacyProduct(string platformProductId, Platforms platform)
        {
            switch (platform)
            {
                case Platforms.Android:
                    AndroidProductId = platformProductId;
                    break;

                case Platforms.iOS:
                    IosProductId = platformProductId;
                    break;

                // Any other Platforms value throws, so no instance exists without one id set.
                default:
                    throw new Exception($"Only iOS or Android is supported");
            }
        }
    }
}
