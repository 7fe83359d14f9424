/*
 * Contract for product metadata that can report whether it is valid.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    public interface IProductMetaData
    {
        bool IsValid();
    }
}
