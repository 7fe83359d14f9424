/*
 * Capture 0, NonCapture 1, Undo 2, None 3. Move and Regular both equal NonCapture.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum MoveType
    {
        Capture,
        NonCapture,
        Undo,
        None,
        Move = NonCapture,
        Regular = NonCapture
    }
}
