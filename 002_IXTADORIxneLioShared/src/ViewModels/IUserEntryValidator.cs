/*
 * Validates a string and returns the error as a Literal through an out parameter.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface IUserEntryValidator
    {
        bool Validate(string value, out Literal errorMessage);
    }
}
