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

        // Default must be last
        Default = 0
    }
}
