/*
 * Contract that opens an email dialog with a subject, a recipient and a dialog title.
 */
namespace IXTADOR.IxneLio.Shared.Services.Email
{
    public interface IEmailService
    {
        void ShowEmailDialog(string subject, string emailTo, string dialogTitle);
    }
}
