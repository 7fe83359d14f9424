namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Connection
{
    /// <summary>
    /// MobileServiceClientSession is a singleton through which you can create mobile service sessions.
    /// </summary>
    public class MobileServiceClientSession
    {
        /// <summary>
        /// Delegates to whichever factory is currently assigned, so swapping Factory changes every
        /// later call.
        /// </summary>
        public static IMobileServiceClientSession Create()
        {
            return Factory.Create();
        }

        /// <summary>
        /// Reference to the Session Factory that can be used to override idefault behavior of session creation for testing purposes.
        /// </summary>
        public static IMobileServiceClientSessionFactory Factory = new SingletonMobileServiceClientSessionFactory();
    }
}
