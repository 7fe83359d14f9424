namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// The platform the app runs on, set once at start-up before any service is built.
    /// </summary>
    public class PMGlobals
    {
        public static PMGlobals instance;

        public PMConstants.PlatformId platform;

        public static void CreateInstance(PMConstants.PlatformId platform)
        {
            instance = new PMGlobals { platform = platform };
        }
    }
}
