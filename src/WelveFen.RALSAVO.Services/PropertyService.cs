/*
 * Loads a buyer's properties from the API and prepares them for display. A single GET asks for
 * page 1 of up to 220 records for the user. The method inserts the configured web key into each
 * image URL, then projects every record into a new model that also carries a shortened contract
 * number. A failed request or any exception during processing is turned into an
 * `ApplicationException` that carries only the message.
 */
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Internal;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace WelveFen.RALSAVO.Services
{
    public class PropertyService : BaseService, IPropertyService
    {
        /// <summary>
        /// Holds the property a caller is working with. `GetProperties` does not read or write it.
        /// </summary>
        public BuyerPropertyModel SelectedProperty { get; set; }
        private ISecureSettingService _secureSettingService;

        public PropertyService(ISecureSettingService secureSettingService, ISettingsService settingsService)
            : base(secureSettingService, settingsService)
        {
            
            this._secureSettingService = secureSettingService;
        }

        public async Task<IEnumerable<BuyerPropertyModel>> GetProperties(string userName)
        {
            try
            {
                // Always asks for the first page with a fixed size of 220, so a user with more
                // properties gets only the first 220. The user name is escaped so that characters
                // such as '&' or spaces cannot break the query string.
                string query = $"/api/v1/Property?PageNumber={ 1 }&PageSize={ 220 }&Username={Uri.EscapeDataString(userName)}";
                var url = UrlHelper.Combine(Settings.BaseApiUrl, query);

                var result = await ApiClient.GetAsync(url);
                if(result.IsSuccessStatusCode)
                {
                    // The API wraps its payload in a `Response` envelope, and only its `Data` list
                    // is used here.
                    var properties = result.GetValue<Response<IEnumerable<BuyerPropertyModel>>>().Data;
                    string webKey = AppSettingsManager.Settings["WebSettings:Key"];
                    foreach (var property in properties)
                    {
                        // Splits at the first '=' only, so later '=' stay in index 1; a URL with no
                        // '=' (or none at all) is left as it is.
                        var strArr = property.ImageUrl?.Split(new[] { '=' }, 2);
                        if (strArr?.Length == 2)
                        {
                            // For example, "img?filename=a.png" with key K becomes
                            // "img?filename=K/a.png".
                            var imgUrl = strArr[0] + "=" + webKey + "/" + strArr[1];
                            property.ImageUrl = imgUrl;
                        }
                    }
                    // `Select` is deferred, so these copies are built each time the caller
                    // enumerates the returned sequence, using the image URLs already rewritten
                    // above.
                    var model = properties.Select(u => new BuyerPropertyModel()
                    {
                        ContractNumber = u.ContractNumber, AccountStatus = u.AccountStatus, Code = u.Code,
                        ContractUnits = u.ContractUnits, DelinquencyStatus = u.DelinquencyStatus, ImageUrl = u.ImageUrl,
                        IsAccountClosed = u.IsAccountClosed, IsNotQualifiedForTurnover = u.IsNotQualifiedForTurnover,
                        LastPayment = u.LastPayment, Name = u.Name, NextDuePayment = u.NextDuePayment, RequiredDocuments = u.RequiredDocuments,
                        TurnoverStatus = u.TurnoverStatus, UnitName = u.UnitName, ConstructionStatus = u.ConstructionStatus,
                        ContractNumberFormatted = u.ContractNumber.Length >= 13 ? u.ContractNumber.Substring(u.ContractNumber.Length - 13) : u.ContractNumber
                    });
                    return model;
                }
                // On a non-success status the body is read as an envelope, and its `Message`
                // becomes the exception text.
                throw new ApplicationException(result.GetValue<Response<Object>>().Message);
            }
            catch(Exception exc)
            {
                // Also catches the exception thrown just above, so callers always receive an
                // `ApplicationException` holding only the message text, without the inner
                // exception.
                throw new ApplicationException(exc.Message);
            }
        }
    }
}
