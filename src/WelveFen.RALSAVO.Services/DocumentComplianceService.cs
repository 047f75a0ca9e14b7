/*
 * Lists a contract's documents from the API and splits them by whether DateSubmitted is set.
 * CallData does the single request and envelope unwrapping. The three public methods each call it,
 * so each call makes its own request. The lacking and submitted lists together hold every document
 * exactly once.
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
using System.Linq;
using System.Collections.Generic;

namespace WelveFen.RALSAVO.Services
{
    public class DocumentComplianceService : BaseService, IDocumentComplianceService
    {
        private readonly ISecureSettingService _secureSettingService;

        public DocumentComplianceService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Caller-set holder for the chosen property; this class never reads it.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }

        /// <summary>
        /// A non-success status or any exception from the request becomes an ApplicationException
        /// with the same message, including the one thrown in the else branch.
        /// </summary>
        private async Task<IEnumerable<ContractDocuments>> CallData(string contractNumber)
        {
            try
            {
                var requestUrl = $"/api/v1/Property/{contractNumber}/documents";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
                var response = await ApiClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                    return response.GetValue<Response<IEnumerable<ContractDocuments>>>().Data;
                else
                    throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public async Task<IEnumerable<ContractDocuments>> GetAllDocuments(string contractNumber)
        {
            return await CallData(contractNumber);
        }

        public async Task<IEnumerable<ContractDocuments>> GetLackingDocuments(string contractNumber)
        {
            var result = await CallData(contractNumber);
            // Where checks its source at once, so a null Data throws ArgumentNullException here.
            // The filter itself runs only when the caller enumerates.
            return result.Where(d => d.DateSubmitted == null);
        }

        public async Task<IEnumerable<ContractDocuments>> GetSubmittedDocuments(string contractNumber)
        {
            var result = await CallData(contractNumber);
            return result.Where(d => d.DateSubmitted != null);
        }

    }
}
