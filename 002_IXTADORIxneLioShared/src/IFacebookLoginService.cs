using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared
{
    /// <summary>
    /// Facebook login.
    /// </summary>
    public interface IFacebookLoginService
    {
        /// <summary>
        /// Called before ShowLoginDialog so the dialog is ready.
        /// </summary>
        void PrepareLoginDialog();

        /// <summary>
        /// Shows the login dialog and returns the resulting token.
        /// </summary>
        Task<string> ShowLoginDialog();

        /// <summary>
        /// Gives the platform view that hosts the login dialog.
        /// </summary>
        void RegisterView<T>(T view);

        /// <summary>
        /// Logs out the user.
        /// </summary>
        void Logout();
    }
}
