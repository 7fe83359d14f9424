/*
 * Contract for anything that reports a current timestamp as a long.
 */
namespace IXTADOR.IxneLio.Shared.Services.StaticEvent {
    public interface IStaticEventBase {
        long CurrentTimestamp { get; }
    }
}
