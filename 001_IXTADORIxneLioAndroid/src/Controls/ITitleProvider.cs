/*
 * Contract for supplying a display title for a given position.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
    /// <summary>
    /// Interface.
    /// </summary>
    public interface ITitleProvider
    {
        string GetTitle(int position);
    }
}
