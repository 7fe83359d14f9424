namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// The category object of an achievement; none of its fields are read.
    /// </summary>
    public class AchievementCategory
    {
    }
}
