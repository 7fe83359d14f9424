/*
 * Contract for a generic key-value cache: entries expire after a sliding window or at an absolute
 * time and have Normal or High priority, keys can be listed typed or untyped, and a KeyRemoved
 * event is exposed.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Services.Cache
{
    public interface ICacheProvider
    {
        event EventHandler KeyRemoved;

        /// <summary>
        /// TValue is constrained to class, so value types must be wrapped before caching.
        /// </summary>
        void Add<TKey, TValue>(TKey key, TValue value, TimeSpan slidingExpiry, CacheItemPriority priority = CacheItemPriority.Normal) where TValue : class;
        void Add<TKey, TValue>(TKey key, TValue value, DateTime absoluteExpiry, CacheItemPriority priority = CacheItemPriority.Normal) where TValue : class;
        TValue Get<TKey, TValue>(TKey key) where TValue : class;
        void Remove<TKey>(TKey key);
        void Clear();
        IEnumerable<TKey> Keys<TKey>();
        IEnumerable<object> Keys();
        int TotalItems();
        int PurgeNormalPriorities();
    }

    public enum CacheItemPriority
    {
        Normal,
        High
    }
}
