using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ISettingsService
    {
        string BaseApiUrl { get; }
        string Version { get; }
        string Env { get; }
        string RalsavoWebUrl { get; }
        bool IsAppUpToDate { get; }
        string WebBrand { get; }
        string WebSenderSms { get; }
        string WebSenderEmail { get; }
        Task InitializeAsync(string version);
        Task ClearStorage();
    }
}
