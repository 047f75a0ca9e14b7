/*
 * Base for the API services. Each derived instance gets its own ApiClient, carrying the token type
 * and access token read from secure settings at construction, plus the settings used for the base
 * URL. RunExHandledOperationAsync lets derived classes run a request and turn low-level failures
 * into the app's own exception types.
 */
using WelveFen.RALSAVO.Services.Exceptions;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using System;
using System.Net;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services
{
    public class BaseService
    {
        internal readonly ApiClient ApiClient;
        internal readonly ISettingsService Settings;

        public BaseService(ISecureSettingService secureSettingService, ISettingsService settingsService)
        {
            ApiClient = new ApiClient();
            Settings = settingsService;

            // The tokens are read only here, so an instance keeps whatever token existed when it
            // was built.
            ApiClient.AuthTokenType = secureSettingService.GetValue<string>(SecuredItem.TokenType);
            ApiClient.AuthToken = secureSettingService.GetValue<string>(SecuredItem.AccessToken);
        }

        protected async Task<T> RunExHandledOperationAsync<T>(Func<Task<T>> execFunction)
        {
            try
            {
                return await execFunction.Invoke();
            }
            catch (ApiClientException apiClientEx)
            {
                if (apiClientEx.HttpCode == HttpStatusCode.Unauthorized)
                    throw new UserUnauthorizedException();
                throw apiClientEx;
            }
            catch (WebException webEx)
            {
                if (webEx.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new WebConnectFailureException("Cannot connect to internet", webEx);
                }
                throw webEx;
            }
            catch (OperationCanceledException canceledEx)
            {
                throw new RequestTimedOutException(canceledEx);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
