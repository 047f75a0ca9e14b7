/*
 * Read-only API and web base URLs and an app-up-to-date flag, alongside InitializeAsync, which
 * takes an app version string, and a storage clear.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ISettingsService
    {
        string BaseApiUrl { get; }
        string RalsavoWebUrl { get; }
        bool IsAppUpToDate { get; }
        Task InitializeAsync(string version);
        Task ClearStorage();
    }
}
