/*
 * Names the categories of in-app purchase products.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    /// <summary>
    /// No values are assigned explicitly, so the members are numbered 0 to 3 in declaration order;
    /// reordering them changes any stored numeric value.
    /// </summary>
    public enum InAppPurchaseProductCategory
    {
        TrainingTip,
        TrainingLevel,
        Handicap,
        NoCommercial
    }
}
