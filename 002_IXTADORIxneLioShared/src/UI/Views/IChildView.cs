namespace IXTADOR.IxneLio.Shared.UI.Views
{
    /// <summary>
    /// Marks a view that is shown over the current screen instead of replacing it.
    /// </summary>
    public interface IChildView
    {
    }
}
