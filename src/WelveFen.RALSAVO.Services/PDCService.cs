/*
 * Reads a contract's PDC rows and PDC summary rows, plus a list of check status names, from the
 * API, and builds a download URL for a contract's PDC data. Every request follows one pattern:
 * join the path onto Settings.BaseApiUrl and GET it. On success it returns the Data of the
 * Response envelope; otherwise it throws an ApplicationException whose message is the server's
 * Message. The catch blocks rewrap any exception, including that one, as a new
 * ApplicationException carrying only the message.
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
using System.Collections.Generic;

namespace WelveFen.RALSAVO.Services
{
    public class PDCService : BaseService, IPDCService
    {
        private readonly ISecureSettingService _secureSettingService;

        public PDCService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Caller-set holder; this class never reads it.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }

        private async Task<IEnumerable<ContractPDC>> CallData(string contractNumber)
        {
            try
            {
                var requestUrl = $"/api/v1/Property/{contractNumber}/payment/pdc";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);


                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<IEnumerable<ContractPDC>>>().Data;
                else
                    throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public async Task<IEnumerable<ContractPDC>> GetContractPDCAsync(string contractNumber)
        {
            return await CallData(contractNumber);
        }

        /// <summary>
        /// The summary comes from its own request on the /summary sub-path, not from the rows
        /// CallData returns.
        /// </summary>
        public async Task<IEnumerable<ContractPDCSummary>> GetContractPDCSummaryAsync(string contractNumber)
        {
            try
            {
                var requestUrl = $"/api/v1/Property/{contractNumber}/payment/pdc/summary";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);


                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<IEnumerable<ContractPDCSummary>>>().Data;
                else
                    throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Needs no contract number and uses a path outside /Property.
        /// </summary>
        public async Task<IEnumerable<string>> GetCheckStatusesAsync()
        {
            try
            {
                var requestUrl = $"/api/v1/CheckStatusGroup";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<IEnumerable<string>>>().Data;
                else
                    throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public string GetDownloadLink(string contractNumber)
        {
            // Only builds the URL; for contract C1 it is the base URL followed by
            // /downloads/PaymentPDC/C1, and nothing is requested here.
            var requestUrl = $"/downloads/PaymentPDC/{contractNumber}";
            return UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
        }
    }
}
