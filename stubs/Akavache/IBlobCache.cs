// Stand-in for the Akavache package (not served here): the cache interface, with the members the app
// calls. Each call does its work at once and returns an observable of the result; a missing key gives
// an observable that fails with KeyNotFoundException.
using System;
using System.Reactive;

namespace Akavache
{
    public interface IBlobCache
    {
        /// <summary>The stored value as UTF-8 JSON bytes.</summary>
        IObservable<byte[]> Get(string key);

        IObservable<T> GetObject<T>(string key);

        IObservable<Unit> InsertObject<T>(string key, T value);

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();
    }

    public interface ISecureBlobCache : IBlobCache
    {
    }
}
