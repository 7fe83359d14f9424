/*
 * Signals a failed service call, carrying the localized Literal message and, optionally, a numeric
 * status code or an inner exception.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ServiceOperationFailedException : Exception
    {
        public readonly int StatusCode;

        /// <summary>
        /// Hides Exception.Message. The base text is the Literal's string form, with " StatusCode:
        /// n" appended when a code is given. The parameterless constructor leaves this null and
        /// StatusCode 0.
        /// </summary>
        public new Literal Message { get; private set; }

        public ServiceOperationFailedException()
        {
        }

        public ServiceOperationFailedException(Literal message)
            : base(message.ToString())
        {
            Message = message;
        }

        public ServiceOperationFailedException(Literal message, int statusCode)
            : base(string.Format("{0} StatusCode: {1}", message, statusCode))
        {
            StatusCode = statusCode;
            Message = message;
        }

        public ServiceOperationFailedException(Literal message, Exception e)
            : base(message.ToString(), e)
        {
            Message = message;
        }
    }
}
