/*
 * Fetches the contract details for one contract number from the API and unwraps the Data of the
 * server's Response envelope. Every failure, whether a non-success status or an exception from the
 * request, reaches the caller as an ApplicationException carrying only a message.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services;

namespace WelveFen.RALSAVO.Services
{
    public class ContractDetailsService : BaseService, IContractDetailsService
    {
        private readonly ISecureSettingService _secureSettingService;

        public ContractDetailsService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Holds the property a caller picked; nothing in this class reads it.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }

        public async Task<ContractInfo> GetContractInfos(string contractNumber)
        {
            try
            {
                var requestUrl = $"/api/v1/Property/{contractNumber}/contractdetails";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<ContractInfo>>().Data;
                else
                    throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
            catch (Exception ex)
            {
                // This also catches the ApplicationException thrown just above, replacing it with
                // a new one with the same message.
                throw new ApplicationException(ex.Message);
            }
        }

    }
}
