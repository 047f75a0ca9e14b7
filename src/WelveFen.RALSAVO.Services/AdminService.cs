/*
 * Wraps two admin calls to the backing HTTP API: posting a record of an impersonated user, and
 * reading one page of customers mapped into AccountInfo objects. Both build their address by
 * joining a relative path onto Settings.BaseApiUrl with UrlHelper.Combine. Both send it through
 * the ApiClient and token that BaseService set up when this instance was built.
 */
using System.Net.Http;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using System;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services.Models.Entities;
namespace WelveFen.RALSAVO.Services
{
    public class AdminService : BaseService, IAdminService
    {
        private readonly ISecureSettingService _secureSettingService;
        public AdminService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        public async Task LogImpersonatedUserAsync(LogImpersonatedUserRequest request)
        {
            string requestUrl = $"/api/v1/Admin/log";
            var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);

            // The returned value is not read, so this method reports nothing back and raises only
            // what PostAsync itself raises.
            await ApiClient.PostAsync(url, request);
        }

        /// <summary>
        /// Uri.EscapeDataString throws ArgumentNullException on a null username, so callers must
        /// pass one; only search may be null.
        /// </summary>
        public async Task<IEnumerable<AccountInfo>> GetCustomersInfoByPageAsync(int pageNumber, int pageSize, string search, string username)
        {
            // search and username are escaped into the query string. An empty or null search
            // still sends SearchField= with no value.
            var requestUrl = $"/api/v1/Customers?PageNumber={pageNumber}&PageSize={pageSize}&SearchField={Uri.EscapeDataString(search ?? "")}&Username={Uri.EscapeDataString(username)}";
            var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
            var response = await ApiClient.GetAsync(url);


            // A 500 is tested before the success check and gets a fixed message instead of the
            // body's Message. Any other failing status falls to the else branch, which reads
            // Message from the body.
            if (response.StatusCode == HttpStatusCode.InternalServerError)
                throw new ApplicationException("Error while getting account info");

            if (response.IsSuccessStatusCode)
            {
                var result = response.GetValue<Response<IEnumerable<CustomerInfoResponse>>>().Data.Select(d => new AccountInfo
                {
                    CustomerNumber = d.CustomerNumber,
                    CustomerName = d.FullName,
                    EmailAddress = d.Email,
                    Gender = d.Gender,
                    Username = d.Username
                });

                return result;
            }
            else
            {
                throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
        }

    }
}
