/*
 * Stores typed values in the Akavache secure blob cache. Each `SecuredItem` is keyed by its enum
 * name through `ToString`. Reads of a missing key return the type's default value, and `IsExists`
 * returns false, rather than throwing. The synchronous `GetValue` and `IsExists` block on the
 * cache's observable until it answers.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using WelveFen.RALSAVO.Services.Interfaces;

namespace WelveFen.RALSAVO.Services
{
    public class SecureSettingService : ISecureSettingService
    {
        private  ISecureBlobCache SecuredStorage;

        /// <summary>
        /// `ApplicationName` is set before `BlobCache.Secure` is first touched, because Akavache
        /// uses the application name to choose where its storage lives.
        /// </summary>
        public SecureSettingService()
        {
            BlobCache.ApplicationName = "RALSAVO";
            this.SecuredStorage = BlobCache.Secure;
        }

        public async Task ClearStorage() =>
            await this.SecuredStorage.InvalidateAll();

        public T GetValue<T>(SecuredItem key)
        {
            try
            {
                // `Wait` blocks the calling thread until the observable yields. A missing key
                // surfaces as `KeyNotFoundException` and is mapped to `default(T)`. Other errors
                // still reach the caller.
                return this.SecuredStorage.GetObject<T>(key.ToString()).Wait();
            }
            catch (KeyNotFoundException exc)
            {
                return default(T);
            }
        }

        public async Task<T> GetValueAsync<T>(SecuredItem key)
        {
            try
            {
                return await this.SecuredStorage.GetObject<T>(key.ToString());
            }
            catch (KeyNotFoundException exc)
            {
                return default(T);
            }
        }

        public bool IsExists(SecuredItem key)
        {
            try
            {
                // Fetches the raw bytes and discards them. Only whether the lookup throws
                // `KeyNotFoundException` decides the result.
                this.SecuredStorage.Get(key.ToString()).Wait();

                return true;
            }
            catch (KeyNotFoundException exc)
            {                
                return false;
            }
        }

        /// <summary>
        /// Invalidating a key removes its entry, so later reads return the default value.
        /// </summary>
        public async Task Remove(SecuredItem key) =>
            await this.SecuredStorage.Invalidate(key.ToString());

        /// <summary>
        /// Serializes `value` and stores it under the key's enum name, replacing any earlier entry
        /// for that key.
        /// </summary>
        public async Task SetValueAsync<T>(SecuredItem key, T value) =>
            await this.SecuredStorage.InsertObject<T>(key.ToString(), value);
    }
}
