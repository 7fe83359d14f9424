using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Base
{
    /// <summary>
    /// A <see cref="BaseItem{T}"/> can be used to create new mobile service manager classes and create default functions for every action (read, create, update and delete).
    /// </summary>
    /// <typeparam name="T">The type of the class that this <see cref="BaseItem{T}"/> class will managabe</typeparam>
    public class BaseItem<T> where T : new()
    {
        /// <summary>
        /// Taken once in the constructor, so an instance keeps using this client even if the shared
        /// connection changes later.
        /// </summary>
        private MobileServiceClient MobileServiceClient { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseItem()
        {
            MobileServiceClient = MSConnectionManager.MSClient;
        }


        /// <summary>
        /// Gets the first item of a class by the id
        /// </summary>
        /// <param name="id">the id of the item</param>
        /// <returns>Task of <typeparamref name="T"/></returns>
        public async Task<T> FirstById(string id)
        {
            // The filter is built by hand because T has no known Id member at compile time; T must
            // expose a public property named exactly Id, or building the expression throws before
            // the try block.
            var item = Expression.Parameter(typeof(T), "item");
            var equal = Expression.Equal(Expression.Property(item, "Id"), Expression.Constant(id));
            var lambda = Expression.Lambda<Func<T, bool>>(equal, item);
            try
            {
                // Every match is fetched and only the first kept; no match, or any failure
                // including a missing connection, yields default(T), so callers cannot tell "not
                // found" from "error".
                var all = await MobileServiceClient.GetTable<T>().Where(lambda).ToListAsync();
                return all.FirstOrDefault();
            }
            catch (Exception)
            {
                return default(T);
            }

        }

        /// <summary>
        /// <seealso cref="IMobileServiceTable{T}.ToEnumerableAsync"/>
        /// </summary>
        /// <returns><seealso cref="IMobileServiceTable{T}.ToEnumerableAsync"/></returns>
        public async Task<IEnumerable<T>> GetAllAsync()
        {
            try
            {
                return await MobileServiceClient.GetTable<T>().ToEnumerableAsync();
            }
            catch (Exception)
            {
                // Null here means the read failed; an empty table gives an empty sequence instead.
                return null;
            }

        }

        /// <summary>
        /// <seealso cref="IMobileServiceTable{T}.InsertAsync"/>
        /// </summary>
        /// <param name="item">The item that should be inserted to the db</param>
        /// <returns><seealso cref="IMobileServiceTable{T}.InsertAsync"/></returns>
        public async Task<T> InsertAsync(T item)
        {
            try
            {
                await MobileServiceClient.GetTable<T>().InsertAsync(item);
                return item;
            }
            catch (Exception)
            {
                // A failed insert yields default(T), like the other reads in this class.
                return default(T);
            }
        }

        /// <summary>
        /// <seealso cref="IMobileServiceTable{T}.UpdateAsync"/>
        /// </summary>
        /// <param name="item">The item that should be updated in the db</param>
        /// <returns>True if the item was sucessful updated, otherwise false</returns>
        public async Task<bool> UpdateAsync(T item)
        {
            try
            {
                await MobileServiceClient.GetTable<T>().UpdateAsync(item);
                return true;
            }
            catch (Exception)
            {
                // Every exception becomes false, so the cause of the failure is lost.
                return false;
            }
        }

        /// <summary>
        /// <seealso cref="IMobileServiceTable{T}.DeleteAsync"/>
        /// </summary>
        /// <param name="item">The item that should be deleted from the db</param>
        /// <returns>True if the item was sucessful deleted, otherwise false</returns>
        public async  Task<bool> DeleteAsync(T item)
        {
            try
            {
                await MobileServiceClient.GetTable<T>().DeleteAsync(item);
                return true;
            }
            catch (Exception)
            {
                // Every exception becomes false, so the cause of the failure is lost.
                return false;
            }
        }

    }
}
