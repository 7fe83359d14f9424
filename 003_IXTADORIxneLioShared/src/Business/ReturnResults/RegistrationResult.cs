namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// LoginResult stays null unless the registration succeeded.
    /// </summary>
    public class RegistrationResult : ServiceResult
    {
        public LoginResult LoginResult { get; set; }
    }
}
