namespace IXTADOR.IxneLio.Shared.Services.StaticEvent{
    /// <summary>
    /// Tracks the JALNETRO event; EndsInLessThanADay is null when inactive.
    /// </summary>
    public interface IBBDOMonitor {
        bool BlackMovesFirst { get; set; }
        bool IsActive { get; }
        bool? EndsInLessThanADay { get; }
        long CurrentTimestamp { get; }
    }
}
