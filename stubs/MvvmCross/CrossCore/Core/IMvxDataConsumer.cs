// Stands in for MvvmCross 3 core (Cirrious.CrossCore.Core): anything that takes a data context.
namespace Cirrious.CrossCore.Core
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}
