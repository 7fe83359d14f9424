/*
 * Two exceptions, one for an unauthorized user and one for a network failure, each holding an
 * optional localized Literal that hides Exception.Message.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserUnauthorizedException : Exception
    {
        public new Literal Message { get; private set; }

        public UserUnauthorizedException()
        {
        }

        /// <summary>
        /// The Literal is not passed to the base constructor, so the inherited message keeps the
        /// framework default.
        /// </summary>
        public UserUnauthorizedException(Literal message)
        {
            Message = message;
        }
    }

    public class NetworkFailException : Exception
    {
        public new Literal Message { get; private set; }

        public NetworkFailException()
        {
        }

        public NetworkFailException(Literal message)
        {
            Message = message;
        }
    }
}
