namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// One user setting, such as a GDPR consent, and whether it is on.
    /// </summary>
    public class UserSettingsResult
    {
        public string Setting { get; set; }

        public bool IsActive { get; set; }
    }
}
