namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Default is 0, the value an unset field of this enum takes.
    /// </summary>
    public enum ProductCategory
    {
        Currency = 1,
        StoreProduct = 2,
        InternalProduct = 3,
        Physical = 4,
        Consumable = 5,

        // Names the shared app uses for the categories above
        Login = Currency,
        Store = StoreProduct,
        StoreCategory = StoreProduct,
        External = StoreProduct,
        Internal = InternalProduct,

        // Categories only the shared app names
        Production = 6,
        Trial = 7,
        Offline = 8,
        Upgrade = 9,
        Bundle = 10,
        All = 11,
        LifeTime = 12,
        Trainings = 13,
        NonConsumable = 14,

        // Default must be last
        Default = 0
    }
}
