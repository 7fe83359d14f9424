using System;
using Microsoft.WindowsAzure.MobileServices;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Connection
{
    /// <summary>
    /// Factory that creates objects that derived from IMobileServiceClientSession
    /// </summary>
    internal class SingletonMobileServiceClientSessionFactory : IMobileServiceClientSessionFactory
    {
        /// <summary>
        /// Each call builds a new wrapper, but all wrappers share the one client from
        /// MSConnectionManager.
        /// </summary>
        public IMobileServiceClientSession Create()
        {
            return new Session(MSConnectionManager.MSClient);
        }

        /// <summary>
        /// Singleton IMobileServiceClientSession interface
        /// </summary>
        private class Session : IMobileServiceClientSession, IDisposable
        {
            public IMobileServiceClient MobileServiceClient { get; private set; }

            public Session(IMobileServiceClient mobileServiceClient)
            {
                MobileServiceClient = mobileServiceClient;
            }

            /// <summary>
            /// Disposing must leave the shared client open, since other sessions and BaseItem
            /// instances still use it.
            /// </summary>
            public void Dispose()
            {
                // do nothing -- singleton client
            }

        }
    }
}
