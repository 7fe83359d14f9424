/*
 * Splits a sequence lazily into consecutive blocks, all reading from one shared enumerator.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Each block must be fully enumerated before the next is requested. A block left unread
        /// yields its first item only, and the next block then starts at the following item.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Partition<T>(this IEnumerable<T> input, int blockSize)
        {
            var enumerator = input.GetEnumerator();
            while (enumerator.MoveNext())
            {
                yield return NextPartition(enumerator, blockSize);
            }
        }

        private static IEnumerable<T> NextPartition<T>(IEnumerator<T> enumerator, int blockSize)
        {
            do
            {
                // Five items with blockSize 2 give [1,2], [3,4], [5]. A blockSize of zero or less
                // still yields one item per block.
                yield return enumerator.Current;
            }
            while (--blockSize > 0 && enumerator.MoveNext());
        }
    }
}
