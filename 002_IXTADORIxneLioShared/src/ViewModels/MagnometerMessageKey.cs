/*
 * Holds one meter comment entry: a level, a message index within that level, and the resource key
 * that entry maps to.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class MagnometerMessageKey
    {
        public int Level { get; protected set; }
        public int MessageNumber { get; protected set; }
        public string Key { get; protected set; }

        public MagnometerMessageKey(int level, int messageNumber, string key)
        {
            Level = level;
            MessageNumber = messageNumber;
            Key = key;
        }
    }
}
