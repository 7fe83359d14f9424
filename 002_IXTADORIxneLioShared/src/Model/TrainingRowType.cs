/*
 * Row kinds for the training list; Premium is an alias of Paid (2).
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    public enum TrainingRowType
    {
        Header = 0,
        Free = 1,
        Paid = 2,
        Premium = Paid
    }
}
