/*
 * Generic async store that adds an item, or lists items with an optional forced refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
