// Stands in for MvvmCross 3 (Cirrious.CrossCore.Exceptions): exception with a formatted message.
using System;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException()
        {
        }

        public MvxException(string message) : base(message)
        {
        }

        /// <summary>
        /// A format string that string.Format rejects gives the raw message followed by the
        /// arguments in this stub, whereas MvvmCross formats with string.Format and so throws
        /// FormatException.
        /// </summary>
        public MvxException(string messageFormat, params object[] args) : base(MvxTrace.SafeFormat(messageFormat, args))
        {
        }

        public MvxException(Exception innerException, string messageFormat, params object[] args)
            : base(MvxTrace.SafeFormat(messageFormat, args), innerException)
        {
        }
    }
}
