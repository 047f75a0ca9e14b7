/*
 * Settings keyed by SecuredItem, with typed reads both blocking and async, async writes, removal
 * of one key, and a full clear.
 */
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ISecureSettingService
    {
        Task ClearStorage();
        T GetValue<T>(SecuredItem key);
        Task<T> GetValueAsync<T>(SecuredItem key);
        Task Remove(SecuredItem key);
        Task SetValueAsync<T>(SecuredItem key, T value);
    }
}
