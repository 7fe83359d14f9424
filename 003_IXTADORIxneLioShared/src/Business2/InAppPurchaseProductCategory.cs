/*
 * Four purchase categories with implicit values, counting upward from zero for TrainingTip.
 */
namespace IXTADOR.IxneLio.Shared.Business2
{
    public enum InAppPurchaseProductCategory
    {
        TrainingTip,
        TrainingLevel,
        Handicap,
        NoCommercial,
    }
}
