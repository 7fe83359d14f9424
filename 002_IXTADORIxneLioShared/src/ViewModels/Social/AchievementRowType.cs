/*
 * Default 0 and Group 1. Normal and HighScore alias them.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public enum AchievementRowType
    {
        Default,
        Group,
        Normal = Default,
        HighScore = Group
    }
}
