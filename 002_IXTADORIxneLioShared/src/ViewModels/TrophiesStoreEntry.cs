namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// One stored trophy: the user, the level it was won at and its kind.
    /// </summary>
    public class TrophiesStoreEntry
    {
        public TrophiesStoreEntry(string userId, RallaraAge level, TrophyKind kind)
        {
            UserId = userId;
            Level = level;
            Kind = kind;
        }

        public string UserId { get; private set; }
        public RallaraAge Level { get; private set; }
        public TrophyKind Kind { get; private set; }
    }
}
