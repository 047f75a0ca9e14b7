/*
 * Reads the payment-due rows for a contract from the API and either returns them as they are or
 * folds them into one ContractOutstandingBalanceSummary. CallData does the request and unwraps the
 * Response envelope, turning any failure into an ApplicationException with the same message.
 * GetDownloadLink only builds a URL and sends nothing.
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
using System.Linq;

namespace WelveFen.RALSAVO.Services
{
    public class OutstandingBalanceService : BaseService, IOutstandingBalanceService
    {
        private readonly ISecureSettingService _secureSettingService;

        public OutstandingBalanceService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Caller-set holder; this class never reads it.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }

        public async Task<IEnumerable<ContractPaymentDue>> GetOutstandingBalancesAsync(string contractNumber)
        {
            return await CallData(contractNumber);
        }

        public async Task<ContractOutstandingBalanceSummary> GetOutstandingBalanceSummaryAsync(string contractNumber)
        {
            // Each summary call fetches the rows afresh rather than reusing an earlier result.
            var result = await CallData(contractNumber);
            // Null Insurance and LPC values count as 0, and an empty list gives all totals 0; rows
            // with Insurance 5 and null give TotalInsurance 5. TotalUnpaid sums each row's Amount,
            // not its TotalAmount.
            return new ContractOutstandingBalanceSummary
            {
                ContractNumber = contractNumber,
                TotalAmount = result.Select(d => d.TotalAmount).Sum(),
                TotalInsurance = result.Select(d => d.Insurance ?? 0).Sum(),
                TotalUnpaid = result.Select(d => d.Amount).Sum(),
                TotalLPC = result.Select(d => d.LPC ?? 0).Sum()
            };
        }

        private async Task<IEnumerable<ContractPaymentDue>> CallData(string contractNumber)
        {
            try
            {
                var requestUrl = $"/api/v1/Property/{contractNumber}/paymentdue";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);


                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<IEnumerable<ContractPaymentDue>>>().Data;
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
            // The path sits under /downloads rather than /api; for contract C1 the result is the
            // base URL followed by /downloads/PaymentOutstandingBalance/C1.
            var requestUrl = $"/downloads/PaymentOutstandingBalance/{contractNumber}";
            return UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
        }
    }
}
