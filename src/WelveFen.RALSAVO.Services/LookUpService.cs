/*
 * Loads the list of secret questions as value/text pairs from the API, sending the request without
 * an auth token.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services.Models.Requests;
using System.Collections.Generic;
using WelveFen.RALSAVO.Services.Models.Entities;

namespace WelveFen.RALSAVO.Services
{
    public class LookUpService : BaseService, ILookUpService
    {
        private readonly ISecureSettingService _secureSettingService;

        public LookUpService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        public async Task<IEnumerable<ValueText>> GetSecretQuestions()
        {
            // Clearing both token fields on this instance's ApiClient sends the request
            // anonymously. They stay null afterwards, so any later call through the same instance
            // also goes without a token.
            ApiClient.AuthToken = null;
            ApiClient.AuthTokenType = null;
            var requestUrl = $"/api/v1/SecretQuestion";
            var url = UrlHelper.Combine(Settings.BaseApiUrl, requestUrl);
            var response = await ApiClient.GetAsync(url);

            if (response.IsSuccessStatusCode)
                return response.GetValueOnlyOnSuccess<Response<IEnumerable<ValueText>>>().Data;
            // A failing status yields an empty list instead of an exception.
            return new List<ValueText>();
        }

    }
}
