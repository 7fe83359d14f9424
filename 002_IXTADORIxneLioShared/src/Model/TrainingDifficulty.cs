namespace IXTADOR.IxneLio.Shared.Model
{
    /// <summary>
    /// Represents difficulties on the page Training
    /// </summary>
    public enum TrainingDifficulty
    {
        /// <summary>
        /// Values run from 0 and follow rising difficulty.
        /// </summary>
        Begginer = 0,
        Intermediate = 1,
        Advanced = 2,
        Expert = 3,
        Beginner = Begginer,
        undefined = -1
    }
}
