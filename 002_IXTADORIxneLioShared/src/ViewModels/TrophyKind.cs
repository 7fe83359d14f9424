namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Only wins and draws earn trophies.
    /// </summary>
    public enum TrophyKind
    {
        Win, Draw
    }
}
