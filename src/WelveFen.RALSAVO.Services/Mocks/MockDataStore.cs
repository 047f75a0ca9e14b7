/*
 * Keeps Item records in a list owned by the instance and seeded with six entries. It exposes add,
 * replace, delete and lookup as tasks that are already complete when returned. Replace and delete
 * find their target by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Mocks
{
    public class MockDataStore : IDataStore<Item>
    {
        readonly List<Item> items;

        public MockDataStore()
        {
            // Ids come from Guid.NewGuid, so they differ on every construction and callers cannot
            // hard-code them.
            items = new List<Item>()
            {
                new Item { Id = Guid.NewGuid().ToString(), Text = "First item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Second item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Third item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Fourth item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Fifth item", Description="This is an item description." },
                new Item { Id = Guid.NewGuid().ToString(), Text = "Sixth item", Description="This is an item description." }
            };
        }

        public async Task<bool> AddItemAsync(Item item)
        {
            // There is no duplicate-Id check: adding an existing Id stores both items, and
            // GetItemAsync then returns whichever comes first.
            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(Item item)
        {
            // If no item has this Id, oldItem is null and Remove finds nothing, but the new item
            // is still appended, so updating an unknown Id acts as an add. A replaced item also
            // moves to the end of the list.
            var oldItem = items.Where((Item arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(oldItem);
            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            // A missing Id leaves the list unchanged, yet the method still returns true.
            var oldItem = items.Where((Item arg) => arg.Id == id).FirstOrDefault();
            items.Remove(oldItem);

            return await Task.FromResult(true);
        }

        public async Task<Item> GetItemAsync(string id)
        {
            return await Task.FromResult(items.FirstOrDefault(s => s.Id == id));
        }

        public async Task<IEnumerable<Item>> GetItemsAsync(bool forceRefresh = false)
        {
            // Returns the list itself, not a copy, so callers see later adds and deletes.
            // Enumerating it while the store changes throws InvalidOperationException, and
            // forceRefresh has no effect.
            return await Task.FromResult(items);
        }
    }
}
