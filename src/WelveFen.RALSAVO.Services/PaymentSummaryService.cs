/*
 * Reads the payment summary rows for a contract from the API and builds the download URL for the
 * same data. CallData joins the path onto Settings.BaseApiUrl and returns the Response envelope's
 * Data on success. Otherwise it throws an ApplicationException with the server's Message. Any
 * exception inside it is rewrapped as a new ApplicationException with only its message.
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
    public class PaymentSummaryService : BaseService, IPaymentSummaryService
    {
        private readonly ISecureSettingService _secureSettingService;

        public PaymentSummaryService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Caller-set holder; this class never reads it.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }

        private async Task<IEnumerable<ContractPaymentSummary>> CallData(string contractNumber)
        {
            try
            {
                var requestUrl = $"/api/v1/Property/{contractNumber}/paymentsummary";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);


                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<IEnumerable<ContractPaymentSummary>>>().Data;
                else
                    throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public async Task<IEnumerable<ContractPaymentSummary>> GetPaymentSummaryAsync(string contractNumber)
        {
            return await CallData(contractNumber);
        }


        public string GetDownloadLink(string contractNumber)
        {
            // The segment is lower-case paymentsummary, unlike PaymentPDC and
            // PaymentOutstandingBalance in the sibling services; for contract C1 the link ends in
            // /downloads/paymentsummary/C1.
            var requestUrl = $"/downloads/paymentsummary/{contractNumber}";
            return UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
        }
    }
}
