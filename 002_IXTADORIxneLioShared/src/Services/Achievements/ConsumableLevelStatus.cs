/*
 * Holds how many of a consumable the wallet can afford and whether it is free. The producer sets
 * the count to 0 when the item is free.
 */
namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public class ConsumableLevelStatus
    {
        public readonly int AmountAvailable;
        public readonly bool IsFree;

        public ConsumableLevelStatus(int numberOfAvailableConsumables, bool isFree)
        {
            this.AmountAvailable = numberOfAvailableConsumables;
            this.IsFree = isFree;
        }
    }
}
