/*
 * Only the values 1 and 3 are named, so 0 and 2 have no name.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum MagnometerStates
    {
        NotPurchased = 1,
        Active = 3
    }
}
