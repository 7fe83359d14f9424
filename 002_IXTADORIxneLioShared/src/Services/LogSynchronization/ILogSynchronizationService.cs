/*
 * Queues log messages tagged with a LogType and pushes them out. SyncAsync returns void, so
 * callers cannot await its completion.
 */
using LogType = IXTADOR.IxneLio.Shared.Business2.LogService.LogType;

namespace IXTADOR.IxneLio.Shared.Services.LogSynchronization
{
    using LogType = IXTADOR.IxneLio.Shared.Business2.LogService.LogType;

    public interface ILogSynchronizationService
    {
        void AddLog(string message, LogType logType);
        void SyncAsync();
    }
}
