/*
 * Buffers error-level log messages in persistent storage under one key and sends them to the log
 * service later, when a network is available. AddLog appends to the stored list under a lock.
 * SyncAsync reads that list and trims it when it holds more than ten errors, then sends the
 * entries one at a time. Afterwards it removes only the sent entries from storage under the same
 * lock. Entries added between the read and the removal stay stored, because removal matches by Id
 * rather than replacing the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business.GameCenter;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Storage;
using LogType = IXTADOR.IxneLio.Shared.Business2.LogService.LogType;

namespace IXTADOR.IxneLio.Shared.Services.LogSynchronization
{
    public class LogSynchronizationService : ILogSynchronizationService
    {
        private const string LogEntriesStoreKey = "logEntriesStoreKey";
        public const int ErrorCountToLog = 10;
        /// <summary>
        /// Above this many stored errors, the sent batch also gets one summary entry that states
        /// the total count.
        /// </summary>
        public const int HugeAmmountOfErrorsCount = 100; // if someone has that much we probably can't log all of them and should limit it

        private readonly IDataStorage _dataStorage;
        private readonly ILogService _logService;
        private readonly INetworkConnectionStatusProvider _networkConnectionStatusProvider;
        private readonly Service<ILogService> _service;

        /// <summary>
        /// Guards the read-modify-write of the stored list in AddLog and UpdateStoredLogs, so two
        /// concurrent changes do not overwrite each other.
        /// </summary>
        private readonly object _locker = new object();
 
        public LogSynchronizationService(IDataStorage dataStorage, ILogService logService, INetworkConnectionStatusProvider networkConnectionStatusProvider)
        {
            _dataStorage = dataStorage;
            _logService = logService;
            _networkConnectionStatusProvider = networkConnectionStatusProvider;
            _service = new Service<ILogService>(_logService);
        }

        public async void AddLog(string message, LogType logType)
        {
            // Only ERROR entries ever reach storage, so every stored entry has LogLevel ERROR.
            if (logType != LogType.ERROR)
            {
                return; // we don't need such logs anywhere else than here.
            }
            
            lock (_locker)
            {
                // A missing stored list starts out empty, so the first error creates the stored
                // key.
                var logEntries = _dataStorage.GetStoredObject<IList<LogEntry>>(LogEntriesStoreKey) ??
                                 new List<LogEntry>();
                logEntries.Add(new LogEntry(Guid.NewGuid(), message, logType));
                _dataStorage.UpdateStoredObject(LogEntriesStoreKey, logEntries);
            }
        }

        public async void SyncAsync()
        {
            // With no network nothing is read or sent, and stored entries wait for a later call.
            if (_networkConnectionStatusProvider.IsNetworkAvailable())
            {
                var entries = GetParsedLogEntryList();
                if (entries == null)
                    return;

                var sentLogs = new List<LogEntry>();

                foreach (var errorLog in entries)
                {
                    // A false result leaves that entry stored, so it is retried on the next sync.
                    var isErrorSent = await _service.Invoke(s => s.Log(errorLog.Message, null, errorLog.LogLevel));
                    if (isErrorSent)
                    {
                        sentLogs.Add(errorLog);
                    }
                }

                // Runs once, after the loop, and receives only the entries whose send returned
                // true.
                UpdateStoredLogs(sentLogs);
            }
        }

        private IList<LogEntry> GetParsedLogEntryList()
        {
            var logs = _dataStorage.GetStoredObject<IList<LogEntry>>(LogEntriesStoreKey);
            if (logs == null)
            {
                return null;
            }

            // Despite its name, this holds the ERROR entries themselves; only its Count is
            // compared below.
            var errorLogsCount = logs.Where(l => l.LogLevel == LogType.ERROR).ToList();
            if (errorLogsCount.Count <= ErrorCountToLog)
            {
                return logs;
            }

            // Because every stored entry is an error, logs.Count equals the error count here. For
            // example, with 25 stored errors this skips 15 and keeps the last 10 appended, which
            // are the newest.
            var trimmedLogs = errorLogsCount.Skip(Math.Max(0, logs.Count - ErrorCountToLog)).ToList();

            // With 150 stored errors, the batch is the 10 newest plus this summary, 11 entries in
            // all. The summary has a fresh Id, so UpdateStoredLogs finds no stored entry to remove
            // for it.
            if (errorLogsCount.Count > HugeAmmountOfErrorsCount)
            {
                trimmedLogs.Add(new LogEntry(Guid.NewGuid(), string.Format("There was {0} errors to log, but I took only {1} newest", errorLogsCount.Count, ErrorCountToLog), LogType.ERROR));
            }           

            return trimmedLogs;
        }

        private void UpdateStoredLogs(IList<LogEntry> sentLogs)
        {
            // If nothing was sent there is nothing to remove, so storage is left untouched.
            if (sentLogs.Count == 0)
            {
                return;
            }

            lock (_locker)
            {
                // Storage is read again instead of reusing the synced list, so errors that AddLog
                // stored during sending are kept.
                var storedLogs = _dataStorage.GetStoredObject<IList<LogEntry>>(LogEntriesStoreKey);
                foreach (var sentLog in sentLogs)
                {
                    // Remove matches by Id through LogEntry.Equals, not by object reference.
                    storedLogs.Remove(sentLog);
                }
                _dataStorage.UpdateStoredObject(LogEntriesStoreKey, storedLogs);
            }
        }

    }
}
