/*
 * Two JSON models for the store: Product describes an item and ProductPrice holds a price for a
 * product under one country code. Both extend BaseModel.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class Product : BaseModel
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "visibleInShop")]
        public bool VisibleInShop { get; set; }

        [JsonProperty(PropertyName = "metadata")]
        public string Metadata { get; set; }

        /// <summary>
        /// The enum goes through ProductTypeEnumConverter rather than Newtonsoft's default enum
        /// handling, so how the "productTypeId" value is written and read depends on that
        /// converter; ProductCategory below uses its own converter in the same way.
        /// </summary>
        [JsonProperty(PropertyName = "productTypeId")]
        [JsonConverter(typeof(ProductTypeEnumConverter))]
        public ProductTypes ProductType { get; set; }

        [JsonProperty(PropertyName = "productCategoryId")]
        [JsonConverter(typeof(ProductCategoryTypeEnumConverter))]
        public ProductCategory ProductCategory { get; set; }

        [JsonProperty(PropertyName = "image")]
        public string Image { get; set; }

        [JsonProperty(PropertyName = "detailImage")]
        public string DetailImage { get; set; }

        [JsonProperty(PropertyName = "active")]
        public bool Active { get; set; }

        [JsonProperty(PropertyName = "discount")]
        public int Discount { get; set; }

        /// <summary>
        /// Nullable, so an entry with no order stays null instead of 0.
        /// </summary>
        [JsonProperty(PropertyName = "order")]
        public int? Order { get; set; }
    }

    public class ProductPrice : BaseModel
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "countryCode")]
        public string CountryCode { get; set; }

        [JsonProperty(PropertyName = "price")]
        public int Price { get; set; }

        /// <summary>
        /// Links to Product.Id; CurrencyProductId is a separate string, and the two platform ids
        /// below let one price row carry the Android and iOS store identifiers side by side.
        /// </summary>
        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; }

        [JsonProperty(PropertyName = "currencyProductId")]
        public string CurrencyProductId { get; set; }

        [JsonProperty(PropertyName = "androidProductId")]
        public string AndroidProductId { get; set; }

        [JsonProperty(PropertyName = "iosProductId")]
        public string IosProductId { get; set; }
    }
}
