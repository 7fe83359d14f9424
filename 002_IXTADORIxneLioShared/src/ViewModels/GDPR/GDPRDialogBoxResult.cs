/*
 * Immutable pair naming the GDPR setting a dialog asked about and whether the user accepted it.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public class GDPRDialogBoxResult
    {

        public GDPRSetting Setting { get; }
        public bool Result { get; }

        public GDPRDialogBoxResult(GDPRSetting setting, bool result)
        {
            Setting = setting;
            Result = result;
        }
    }
}
