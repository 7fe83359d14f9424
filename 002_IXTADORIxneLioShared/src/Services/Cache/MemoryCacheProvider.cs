/*
 * Holds cached values in one dictionary keyed by object, with every access locked on that
 * dictionary. An item expires either at a fixed moment or, when added with a sliding span, that
 * span after it was last read, since Get renews it. Expired items are purged only when Get, Keys
 * or TotalItems runs. KeyRemoved is raised once for each removed item, whether it was removed by
 * expiry, Remove, Clear or a purge of normal-priority items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.Services.Cache
{
    /// <summary>
    /// Keeps the items in memory; an expired item is dropped when it is next read or listed.
    /// </summary>
    public class MemoryCacheProvider : ICacheProvider
    {
        /// <summary>
        /// Expiry is the moment the item lapses. SlidingExpiry is set only by the sliding Add, and
        /// Get then moves Expiry forward by that span.
        /// </summary>
        private class Entry
        {
            public object Value;
            public TimeSpan? SlidingExpiry;
            public DateTime Expiry;
            public CacheItemPriority Priority;
        }

        /// <summary>
        /// Keys are boxed as object, so an int 5 and a long 5 address different entries because
        /// their boxed values are not equal. This dictionary is also the lock for every method.
        /// </summary>
        private readonly Dictionary<object, Entry> items = new Dictionary<object, Entry>();

        public event EventHandler KeyRemoved;

        public void Add<TKey, TValue>(TKey key, TValue value, TimeSpan slidingExpiry, CacheItemPriority priority = CacheItemPriority.Normal) where TValue : class
        {
            lock (items)
            {
                // Assigning through the indexer replaces an existing entry with the same key and
                // raises no KeyRemoved. Example: a 10-minute sliding item added at 12:00 expires
                // at 12:10 unless it is read before then.
                items[key] = new Entry { Value = value, SlidingExpiry = slidingExpiry, Expiry = DateTime.Now + slidingExpiry, Priority = priority };
            }
        }

        public void Add<TKey, TValue>(TKey key, TValue value, DateTime absoluteExpiry, CacheItemPriority priority = CacheItemPriority.Normal) where TValue : class
        {
            lock (items)
            {
                // SlidingExpiry stays null here, so reading the item never extends the absolute
                // expiry.
                items[key] = new Entry { Value = value, Expiry = absoluteExpiry, Priority = priority };
            }
        }

        public TValue Get<TKey, TValue>(TKey key) where TValue : class
        {
            Entry entry;
            lock (items)
            {
                // Purging first means an item whose expiry has passed is reported as missing and
                // yields null.
                RemoveExpired();
                if (!items.TryGetValue(key, out entry))
                    return null;
                // Example: a 5-minute sliding item read at 12:03 now expires at 12:08.
                if (entry.SlidingExpiry.HasValue)
                    entry.Expiry = DateTime.Now + entry.SlidingExpiry.Value;
            }
            // The as cast yields null when the stored value is not a TValue, which looks the same
            // to the caller as a missing key.
            return entry.Value as TValue;
        }

        public void Remove<TKey>(TKey key)
        {
            bool removed;
            lock (items)
            {
                removed = items.Remove(key);
            }
            // The event is raised outside the lock and only if the key was present.
            if (removed)
                OnKeyRemoved();
        }

        public void Clear()
        {
            int count;
            lock (items)
            {
                // The count is taken before clearing so that one KeyRemoved is raised per dropped
                // item after the lock is released.
                count = items.Count;
                items.Clear();
            }
            for (var i = 0; i < count; i++)
                OnKeyRemoved();
        }

        public IEnumerable<TKey> Keys<TKey>()
        {
            // Keys of other types are skipped by OfType rather than causing an error.
            return Keys().OfType<TKey>();
        }

        public IEnumerable<object> Keys()
        {
            lock (items)
            {
                RemoveExpired();
                // The keys are copied into a list so the caller can enumerate them after the lock
                // is released.
                return items.Keys.ToList();
            }
        }

        public int TotalItems()
        {
            lock (items)
            {
                RemoveExpired();
                return items.Count;
            }
        }

        public int PurgeNormalPriorities()
        {
            List<object> keys;
            lock (items)
            {
                // Items of any priority other than Normal survive the purge. The keys are listed
                // first because removing entries while enumerating the dictionary would throw.
                keys = items.Where(i => i.Value.Priority == CacheItemPriority.Normal).Select(i => i.Key).ToList();
                foreach (var key in keys)
                    items.Remove(key);
            }
            foreach (var key in keys)
                OnKeyRemoved();
            return keys.Count;
        }

        private void RemoveExpired()
        {
            // Expiry is compared with one captured time, and an item whose expiry equals that time
            // counts as expired.
            var now = DateTime.Now;
            foreach (var key in items.Where(i => i.Value.Expiry <= now).Select(i => i.Key).ToList())
            {
                items.Remove(key);
                // For expired items the event handlers run while the lock is still held.
                OnKeyRemoved();
            }
        }

        private void OnKeyRemoved()
        {
            // Handlers receive EventArgs.Empty, so they learn that an item went but not which key.
            KeyRemoved?.Invoke(this, EventArgs.Empty);
        }
    }
}
