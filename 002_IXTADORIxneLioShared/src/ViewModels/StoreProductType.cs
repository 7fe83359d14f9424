/*
 * The values run from Extra77Levels at 0 to Magnometer at 9, then Default 10, NotSupported 11 and
 * Product1 12. Every later name aliases an earlier member. For example SupporterPack2016 equals
 * Magnometer (9) and ExtraLevels equals Extra77Levels (0).
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum StoreProductType
    {
        Extra77Levels,
        AdsFreeUpgrade,
        TrainingAdvanced01,
        TrainingAdvanced02,
        TrainingBeginner03,
        TrainingExpert01,
        TrainingExpert02,
        TrainingIntermediate02,
        TrainingIntermediate03,
        Magnometer,
        /// <summary>
        /// Set explicitly to 10, which is the value that would follow Magnometer's 9 anyway.
        /// </summary>
        Default = 10,
        NotSupported,
        Product1,
        ExtraLevels = Extra77Levels,
        TrainingAdvanced1 = TrainingAdvanced01,
        TrainingAdvanced2 = TrainingAdvanced02,
        TrainingBeginner = TrainingBeginner03,
        TrainingExpert1 = TrainingExpert01,
        TrainingExpert2 = TrainingExpert02,
        TrainingIntermediate1 = TrainingIntermediate02,
        TrainingIntermediate2 = TrainingIntermediate03,
        SupporterPack2016 = Magnometer
    }
}
