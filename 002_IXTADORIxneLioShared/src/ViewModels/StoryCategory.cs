/*
 * Achievement is 0, through Tada at 7.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum StoryCategory
    {
        Achievement,
        Life,
        Tournament,
        Star,
        EndOfLevel,
        LevelRaise,
        NotSet,
        Tada
    }
}
