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
        // The shop lists Login, Production and Trial, and opens the product and bundle upgrade
        // screens (All, Bundle) for store products
        Production = StoreProduct,
        Trial = InternalProduct,
        Bundle = StoreProduct,
        All = StoreProduct,
        // Pieces and boards are internal products bought with brain power (the internal inventory
        // owns them), and so is the level upgrade that ChooseMyAge buys as a non-consumable
        Offline = InternalProduct,
        Upgrade = InternalProduct,
        NonConsumable = InternalProduct,

        // Categories only the shared app names
        LifeTime = 12,
        Trainings = 13,

        // Default must be last
        Default = 0
    }
}
