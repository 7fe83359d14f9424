/*
 * Adds forced win, loss and draw outcomes on top of IGameContext.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface IDebugGameContext : IGameContext
    {
        void FakeWin();

        void FakeLose();

        void FakeDraw();
    }
}
