using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class MobileServiceClientSessionFactory : IMobileServiceClientSessionFactory
    {
        #region Principals

        /// <summary>
        /// Owns the client it wraps: disposing the session disposes the MobileServiceClient.
        /// </summary>
        private class Session : IMobileServiceClientSession
        {
            public IMobileServiceClient MobileServiceClient
            {
                get { return mobileServiceClient; }
            }

            /// <summary>
            /// Takes the concrete MobileServiceClient because Dispose needs it, while callers see
            /// only IMobileServiceClient.
            /// </summary>
            public Session(MobileServiceClient mobileServiceClient)
            {
                this.mobileServiceClient = mobileServiceClient;
            }

            public void Dispose()
            {
                mobileServiceClient.Dispose();
            }

            private readonly MobileServiceClient mobileServiceClient;
        }

        #endregion


        #region interface implementation

        /// <summary>
        /// Create a new session to wrap around a MobileServiceClient:
        /// 1. Create the MobileServiceClient.
        /// 2. Get the user from the authentication context. 
        /// 3. Login.
        /// 4. Return a session object containing the MobileServiceClient.
        /// </summary>
        /// <returns>the session</returns>
        public IMobileServiceClientSession Create()
        {

            // 1. Create the MobileServiceClient.
            var client = new MobileServiceClient(applicationUrl, applicationKey);
            
            // 2. Get the user from the authentication context.
            var user = authenticationContext.User;

            // 3. Login.
            if (user != null)
            {
                // Only a present user signs in the client; without one the session is returned
                // unauthenticated.
                user.Authorize(client);
            }

            // 4. Return a session object containing the MobileServiceClient.
            return new Session(client);
        }

        #endregion

        readonly IAuthenticationContext authenticationContext;
        readonly string applicationUrl;
        readonly string applicationKey;

        /// <summary>
        /// The context is typed as the concrete AuthenticationContext here but stored as
        /// IAuthenticationContext; the user is read on each Create, so sessions made after a
        /// sign-in or sign-out reflect the current user.
        /// </summary>
        public MobileServiceClientSessionFactory(
            AuthenticationContext authenticationContext, string url, string apiKey)
        {
            this.authenticationContext = authenticationContext;
            applicationUrl = url;
            applicationKey = apiKey;
        }
    }
}
