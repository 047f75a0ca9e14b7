/*
 * Fetches the turnover fees for one contract from the backend, using the base URL and API client
 * supplied by BaseService. Every failure is turned into an ApplicationException that carries only
 * a message.
 */
using WelveFen.RALSAVO.Services;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services
{
    public class TurnoverFeeService : BaseService, ITurnoverFeeService
    {
        private ISecureSettingService _secureSettingService;

        public TurnoverFeeService(ISecureSettingService secureSettingService, ISettingsService settingsService)
            : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        public BuyerPropertyModel SelectedProperty { get; set; }

        public async Task<IEnumerable<ContractTurnoverFee>> GetTurnoverFeeById(string contractNumber)
        {
            try
            {
                // A contract number of "C100" gives "/api/v1/Property/C100/turnoverfee", which is
                // then joined to Settings.BaseApiUrl. A null contract number formats as empty and
                // yields a double slash.
                string url = String.Format("/api/v1/Property/{0}/turnoverfee", contractNumber);

                string endpointUrl = UrlHelper.Combine(Settings.BaseApiUrl, url);

                var response = await ApiClient.GetAsync(endpointUrl);

                if (response.IsSuccessStatusCode)
                {
                    var result = response.GetValue<Response<IEnumerable<ContractTurnoverFee>>>();
                    return result.Data;
                }
                else
                {
                    var result = response.GetValue<Response<Object>>();

                    // The catch below rewraps this exception as well, so callers get the server's
                    // message without an inner exception or the original exception type.
                    throw new ApplicationException(result.Message);
                }

            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }

        }
    }
}
