// Stand-in for the Akavache package (not served here): a key-value cache of JSON texts (Newtonsoft.Json).
// With a file path every call reads the file and every change rewrites it, so several processes see
// the same data; without one it is a dictionary in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Akavache
{
    /// <summary>
    /// This stub keeps values as plain JSON text, in a file or in memory; Akavache's secure cache
    /// encrypts what it stores.
    /// </summary>
    internal class JsonBlobCache : ISecureBlobCache
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, string> memory = new Dictionary<string, string>();

        public JsonBlobCache(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        public IObservable<byte[]> Get(string key) =>
            Run(() => Encoding.UTF8.GetBytes(Read(key)));

        public IObservable<T> GetObject<T>(string key) =>
            Run(() => JsonConvert.DeserializeObject<T>(Read(key)));

        public IObservable<Unit> InsertObject<T>(string key, T value) =>
            Run(() => Change(entries => entries[key] = JsonConvert.SerializeObject(value)));

        public IObservable<Unit> Invalidate(string key) =>
            Run(() => Change(entries => entries.Remove(key)));

        public IObservable<Unit> InvalidateAll() =>
            Run(() => Change(entries => entries.Clear()));

        private string Read(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            lock (sync)
            {
                string json;
                if (!Load().TryGetValue(key, out json))
                    throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");

                return json;
            }
        }

        private Unit Change(Action<Dictionary<string, string>> change)
        {
            lock (sync)
            {
                var entries = Load();
                change(entries);

                if (FilePath != null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    File.WriteAllText(FilePath, JsonConvert.SerializeObject(entries, Formatting.Indented));
                }

                return Unit.Default;
            }
        }

        private Dictionary<string, string> Load()
        {
            if (FilePath == null)
                return memory;

            if (!File.Exists(FilePath))
                return new Dictionary<string, string>();

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                ?? new Dictionary<string, string>();
        }

        private static IObservable<T> Run<T>(Func<T> work)
        {
            try
            {
                return Observable.Return(work());
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }
    }
}
