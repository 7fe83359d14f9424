/*
 * Holds one stored log record whose identity is its Guid alone. Equals and GetHashCode compare
 * only Id, so two entries with the same Id count as equal even if Message or LogLevel differ. This
 * lets a list Remove find an entry without holding the same object.
 */
using System;
using IXTADOR.IxneLio.Shared.Business2;
using Newtonsoft.Json;
using LogType = IXTADOR.IxneLio.Shared.Business2.LogService.LogType;

namespace IXTADOR.IxneLio.Shared.Services.LogSynchronization
{
    public class LogEntry: IEquatable<LogEntry>
    {
        /// <summary>
        /// The setter is private, so Id is set only by the constructor and an entry keeps the
        /// identity it was created with.
        /// </summary>
        public Guid Id { get; private set; }

        public string Message { get; set; }
        public LogType LogLevel { get; set; }

        public LogEntry(Guid id, string message, LogType logLevel)
        {
            Id = id;
            Message = message;
            LogLevel = logLevel;
        }

        public bool Equals(LogEntry other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // This is an exact type check, so an instance of a subclass never equals a plain
            // LogEntry, even when the Ids match.
            if (obj.GetType() != GetType()) return false;
            return Equals((LogEntry) obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
