/*
 * Signs users in and reads or updates their accounts against the RALSAVO web API, keeping session
 * state in the secure setting store. Customer sign-in fetches an access token through ApiClient,
 * stores it, loads the web brand list and OTP flag from web settings, posts the login, then reads
 * the user's account to save a User record. Admin sign-in gets its token from an OpenID Connect
 * token endpoint instead. Several methods build their own HttpClient and read the stored access
 * token, so a sign-in or token fetch must have saved it first; others go through the base
 * ApiClient, which the sign-in paths give a bearer token. Web-settings lookups also cache the OTP
 * status and the mobile theme in the secure store, and sign-out clears both stores.
 */
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services.Settings;
using IdentityModel.Client;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Interfaces;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Internal;

namespace WelveFen.RALSAVO.Services
{
    /// <summary>
    /// Uses ApiClient, Settings and RunExHandledOperationAsync from BaseService; the token set on
    /// ApiClient during sign-in is the one ApiClient holds when the methods below call it.
    /// </summary>
    public class AccountService : BaseService, IAccountService
    {
        /// <summary>
        /// Same instance given to the base constructor; kept here to store and read the access
        /// token, token type, current user, OTP status and theme.
        /// </summary>
        private ISecureSettingService _secureSettingService;

        public AccountService(ISecureSettingService secureSettingService, ISettingsService settingsService) : base(secureSettingService, settingsService)
        {
            _secureSettingService = secureSettingService;
        }

        /// <summary>
        /// Loads the full account record for an id with the access token already stored, so a
        /// sign-in must have saved one. A 500 throws a fixed message and any other failure throws
        /// the server's message.
        /// </summary>
        public async Task<AccountInfo> GetAccountInfoAsync(string Id)
        {
            using (HttpClient client = new HttpClient())
            {
                // Reads the token saved by SignInAsync, SignInAsAdminAsync or
                // GetAccountInfoByUsernameAsync; this method does not fetch one itself.
                var token = _secureSettingService.GetValue<string>(SecuredItem.AccessToken);
                // For example id 1042 gives /api/v1/Account/1042, which UrlHelper.Combine joins to
                // BaseApiUrl.
                var apiUrl = string.Format("/api/v1/Account/{0}", Id);
                var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

                // BaseAddress is set to the full request URL and the same URL is passed to
                // GetAsync, so the absolute URL is what is requested.
                client.BaseAddress = new Uri(url);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                var _apiResult = await client.GetAsync(url);
                var resultContent = await _apiResult.Content.ReadAsStringAsync();

                // Checked before parsing, so a 500 page that is not JSON never reaches the
                // deserializer.
                if (_apiResult.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                    throw new ApplicationException("Error while getting account info");

                // Parsed for every other status, so the error branch below can read its Message.
                var result = JsonConvert.DeserializeObject<Response<AccountInfoResponse>>(resultContent);

                if (_apiResult.IsSuccessStatusCode)
                {
                    var acctInfoResponse = result.Data;

                    // Copies twelve fields from the envelope's Data; a success body whose Data is
                    // null would throw here.
                    return new AccountInfo()
                    {
                        IsFirstLogin            = acctInfoResponse.IsFirstLogin
                        , CustomerName          = acctInfoResponse.CustomerName
                        , ContactNumber         = acctInfoResponse.ContactNumber
                        , IsActive              = acctInfoResponse.IsActive
                        , CustomerNumber        = acctInfoResponse.CustomerNumber
                        , NumOfLogs             = acctInfoResponse.NumOfLogs
                        , SecurityQuestion1     = acctInfoResponse.SecurityQuestion1
                        , SecurityQuestion2     = acctInfoResponse.SecurityQuestion2
                        , Username              = acctInfoResponse.Username
                        , EmailAddress          = acctInfoResponse.EmailAddress
                        , BirthDate             = acctInfoResponse.BirthDate
                        , UserType              = acctInfoResponse.UserType
                    };
                }
                else
                {
                    // Message comes from the deserialized body; an empty error body leaves result
                    // null, and the status's reason phrase is used instead.
                    throw new ApplicationException(result?.Message ?? _apiResult.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Unlike GetAccountInfoAsync, this fetches a new access token first and replaces both the
        /// stored token and the one on ApiClient, so it can run before any sign-in. The lookup then
        /// goes through ApiClient by username.
        /// </summary>
        public async Task<AccountInfo> GetAccountInfoByUsernameAsync(string userName)
        {
            // The old token is removed before the new one is fetched, so if GetRALSAVOAccessToken
            // throws, no token stays stored.
            await _secureSettingService.Remove(SecuredItem.AccessToken);
            // Type and token are cleared before GetRALSAVOAccessToken runs so that call does not go
            // out with the previous credentials set on ApiClient.
            ApiClient.AuthToken = null;
            ApiClient.AuthTokenType = null;
            var token = ApiClient.GetRALSAVOAccessToken(); // Get Access Token
            // Both values are set again after the fetch so the GET below is made with the new
            // bearer token.
            ApiClient.AuthTokenType = "Bearer";
            ApiClient.AuthToken = token;
            await _secureSettingService.SetValueAsync(SecuredItem.AccessToken, token); // Save the retrieved token.

            // EscapeDataString keeps the query intact for any name; for example "a b&c" becomes
            // a%20b%26c instead of splitting into a second parameter.
            var apiUrl = string.Format("/api/v1/Account/?username={0}", Uri.EscapeDataString(userName));
            var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

            var response = await ApiClient.GetAsync(url);

            if (response.IsSuccessStatusCode)
            {
                // Only eight fields are mapped here; NumOfLogs, EmailAddress, BirthDate and
                // UserType stay at their defaults in the returned AccountInfo.
                var acctInfoResponse = response.GetValue<Response<AccountInfoResponse>>().Data;

                return new AccountInfo
                {
                    IsFirstLogin = acctInfoResponse.IsFirstLogin
                     ,
                    CustomerName = acctInfoResponse.CustomerName
                     ,
                    ContactNumber = acctInfoResponse.ContactNumber
                     ,
                    IsActive = acctInfoResponse.IsActive
                     ,
                    SecurityQuestion1 = acctInfoResponse.SecurityQuestion1
                     ,
                    SecurityQuestion2 = acctInfoResponse.SecurityQuestion2
                     ,
                    Username = acctInfoResponse.Username
                     ,
                    CustomerNumber = acctInfoResponse.CustomerNumber
                };

            }
            else
            {
                // A 400 body is read as a plain string for the message, while other failure
                // statuses are read as a Response envelope and its Message is used.
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    throw new ApplicationException(response.GetValue<string>());
                throw new ApplicationException(response.GetValue<Response<object>>().Message);
            }
        }

        /// <summary>
        /// Signs a customer in: gets and stores an access token, requires the web brand list, posts
        /// the credentials, and on success saves a User built from the account lookup. Failures
        /// inside the try come back as a SignInResult rather than an exception.
        /// </summary>
        public async Task<SignInResult> SignInAsync(string userName, string password)
        {
            return await this.RunExHandledOperationAsync<SignInResult>(async () =>
            {
                // Clearing token, token type and current user first means a failed attempt leaves
                // no session from an earlier sign-in stored.
                await _secureSettingService.Remove(SecuredItem.AccessToken);
                await _secureSettingService.Remove(SecuredItem.TokenType);
                await _secureSettingService.Remove(SecuredItem.CurrentUser);

                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        var token = ApiClient.GetRALSAVOAccessToken(); // Get Access Token
                        // The token must be stored before GetWebBrandAsync and RetrieveCurrentUser
                        // run, because both read it from the secure store rather than from
                        // ApiClient.
                        await _secureSettingService.SetValueAsync(SecuredItem.AccessToken, token); // Save the retrieved token.
                        ApiClient.AuthTokenType = null;
                        ApiClient.AuthToken = null;
                        ApiClient.AuthTokenType = "Bearer";
                        ApiClient.AuthToken = token;
                        // Also stores the OTP status as a side effect. A null return covers both a
                        // failed request and an exception inside GetWebBrandAsync; an empty list
                        // is not null, so sign-in continues with no brand codes.
                        var BrandCode = await GetWebBrandAsync();

                        if (BrandCode == null)
                        {
                            return new SignInResult
                            {
                                IsSuccess = false
                                , ErrorMessage = "Unable to Retrieve Web Brand"
                            };
                        }

                        // BrandCode is the deferred query from GetWebBrandAsync; it is enumerated
                        // when the request is serialized below, giving one JSON array entry per
                        // WebBrand setting.
                        var logInData = new Models.Requests.LoginRequest { UserName = userName, Password = password, BrandCode = BrandCode };
                        // Body and Accept header both use application/json-patch+json, the same
                        // media type the OTP requests below send.
                        StringContent content = new StringContent(JsonConvert.SerializeObject(logInData), Encoding.UTF8, "application/json-patch+json");
                        var url = UrlHelper.Combine(Settings.BaseApiUrl, "/api/v1/Login");

                        client.BaseAddress = new Uri(url);
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json-patch+json"));

                        var _loginResult = await client.PostAsync(url, content);
                        var resultContent = await _loginResult.Content.ReadAsStringAsync();
                        // An empty response body deserializes to null, so the Message reads below
                        // would throw and the catch turns that into the generic error.
                        var result = JsonConvert.DeserializeObject<LoginResponse>(resultContent);

                        if (_loginResult.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The success check reads the envelope's succeeded flag, so a false value
                            // in any other field of the body does not fail the login.
                            if (!result.Succeeded)
                            {
                                return new SignInResult
                                {
                                    IsSuccess = false
                                    , ErrorMessage = result.Message
                                };
                            }
                            else
                            {

                                // Not awaited: each .Result below blocks until the lookup
                                // finishes. RetrieveCurrentUser returns null on any failure, and
                                // reading CustomerNumber from null throws, ending in the generic
                                // error result.
                                var CurrentUser = RetrieveCurrentUser(userName);
                                // The stored user's Id is the customer number, not a token subject
                                // as in SignInAsAdminAsync; LoginDate uses local time.
                                var _user = new User
                                {
                                    Id = CurrentUser.Result.CustomerNumber, UserName = userName, Email = CurrentUser.Result.EmailAddress
                                    , AuthToken = token, AuthTokenType = "Bearer"
                                    , LoginDate = DateTime.Now
                                };
                                await _secureSettingService.SetValueAsync(SecuredItem.CurrentUser, _user);

                                return new SignInResult
                                {
                                    IsSuccess = true
                                };
                            }
                        }
                        else
                        {
                            // A non-200 status fails with the server's message, so a 401 with a
                            // JSON body shows that body's Message.
                            return new SignInResult
                            {
                                IsSuccess = false
                                , ErrorMessage = result.Message
                            };
                        }
                    }
                }
                catch (Exception)
                {
                    // Catches everything from the token fetch onward; only failures in the three
                    // Remove calls before the try can reach RunExHandledOperationAsync.
                    return new SignInResult
                    {
                        IsSuccess = false
                        , ErrorMessage = "An Error Occured"
                    };
                }
            });
        }

        /// <summary>
        /// Reads the WebSettings group for the configured key and environment, caches the
        /// EnableOTPMobile value in the secure store and returns the values of every WebBrand
        /// entry. A failed request or any exception yields null.
        /// </summary>
        public async Task<IEnumerable<string>> GetWebBrandAsync()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // Uses the stored token, so SignInAsync saves it before calling here.
                    var token = await _secureSettingService.GetValueAsync<string>(SecuredItem.AccessToken);
                    // Key and environment come from app settings; for key K and environment E the
                    // query is Group=WebSettings&Key=K&Environment=E.
                    var apiUrl = string.Format("/api/v1/WebSettings/GetWebSettingsValue?Group={0}&Key={1}&Environment={2}", "WebSettings", AppSettingsManager.Settings["WebSettings:Key"], AppSettingsManager.Settings["Application:ApplicationEnv"]);
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

                    client.BaseAddress = new Uri(url);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    var response = client.GetAsync(client.BaseAddress.ToString());
                    // The request is blocked on with Wait while the body read below is awaited; a
                    // failed request surfaces as an AggregateException, which the bare catch turns
                    // into null.
                    response.Wait();

                    var result = response.Result;
                    if (result.IsSuccessStatusCode)
                    {
                        // TypeNameHandling.None keeps any $type entries in the body from choosing
                        // which types get created.
                        var settings = new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.None
                        };

                        var readTask = result.Content.ReadAsStringAsync();
                        var webSettingsResult = JsonConvert.DeserializeObject<Models.Responses.WebSettingsResponse>(await readTask, settings);
                        // FirstOrDefault yields null when no "EnableOTPMobile" entry exists; the
                        // stored OTP status is then null, which sign-in reads as no OTP step.
                        var otpSetting = webSettingsResult.Datas.Where(x => x.Type == "EnableOTPMobile").FirstOrDefault();

                        var OTPStatus = otpSetting?.Value;

                        // Left as a lazy query over Datas: each entry with Type WebBrand adds its
                        // Value, and no matches give an empty sequence rather than null.
                        var BrandCode = webSettingsResult.Datas
                        .Where(x => x.Type == "WebBrand")
                        .Select(x => x.Value);

                        // Called even when OTPStatus is null, so a successful lookup always
                        // overwrites the earlier OTP status.
                        await _secureSettingService.SetValueAsync(SecuredItem.OTPStatus, OTPStatus);

                        return BrandCode;
                    }

                    // Null for any non-success status; SignInAsync treats null as a failed brand
                    // lookup.
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up an account by username with the stored token and returns only username, email,
        /// customer number and contact number. It returns null for a failed status or any
        /// exception, so callers must check for it.
        /// </summary>
        public async Task<AccountInfo> RetrieveCurrentUser(string username)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // Synchronous read of the token SignInAsync stored just before calling here.
                    var token = _secureSettingService.GetValue<string>(SecuredItem.AccessToken);
                    var apiUrl = string.Format("/api/v1/Account/?username={0}", Uri.EscapeDataString(username));
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

                    client.BaseAddress = new Uri(url);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    var response = client.GetAsync(client.BaseAddress.ToString());
                    response.Wait();

                    var result = response.Result;
                    if (result.IsSuccessStatusCode)
                    {
                        var readTask = result.Content.ReadAsStringAsync();
                        // CurrentUserResponse carries the account in Datas as one object, unlike
                        // the list-shaped Datas of the web settings responses.
                        var readTaskResult = JsonConvert.DeserializeObject<Models.Responses.CurrentUserResponse>(await readTask);

                        return new AccountInfo()
                        {
                            Username = readTaskResult.Datas.Username,
                            EmailAddress = readTaskResult.Datas.EmailAddress,
                            CustomerNumber = readTaskResult.Datas.CustomerNumber,
                            ContactNumber = readTaskResult.Datas.ContactNumber
                        };
                    }

                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Clears the secure store first and then the general settings store, each awaited in turn.
        /// </summary>
        public async Task SignoutAsync()
        {
            await _secureSettingService.ClearStorage();
            await Settings.ClearStorage();
        }

        /// <summary>
        /// Sends the security update through ApiClient with whatever token it holds; the returned
        /// response is not read here.
        /// </summary>
        public async Task UpdateAccountSecurityInfoAsync(string Id, SecurityUpdateRequest request)
        {
            var apiUrl = string.Format("/api/v1/Account/{0}/Security", Id);
            var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

            await ApiClient.PutAsync<SecurityUpdateRequest>(url, request);
        }

        /// <summary>
        /// Same pattern for the password change: Id goes into the path, so 1042 gives
        /// /api/v1/Account/1042/Password.
        /// </summary>
        public async Task ChangePasswordAsync(string Id, ChangePasswordRequest request)
        {
            var apiUrl = string.Format("/api/v1/Account/{0}/Password", Id);
            var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);
            await ApiClient.PutAsync<ChangePasswordRequest>(url, request);
        }

        public async Task<bool> IsValidSecurityAnswerAsync(string Id, CheckSecurityAnswerRequest request)
        {
            var apiUrl = string.Format("/api/v1/Account/{0}/CheckAnswer", Id);
            var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);
            var response = await ApiClient.PostAsync<CheckSecurityAnswerRequest>(url, request);
            // && short-circuits, so GetValueOnlyOnSuccess is only called on a success status; a
            // success whose envelope Data is false still returns false.
            return response.IsSuccessStatusCode && response.GetValueOnlyOnSuccess<Response<bool>>().Data;
        }

        /// <summary>
        /// Admin sign-in uses the OpenID Connect password grant against the discovered token
        /// endpoint instead of the RALSAVO login API.
        /// </summary>
        public async Task<SignInResult> SignInAsAdminAsync(string userName, string password)
        {
            return await this.RunExHandledOperationAsync<SignInResult>(async () =>
            {
                // Clearing the three items first means a failed admin attempt leaves no earlier
                // session stored.
                await _secureSettingService.Remove(SecuredItem.AccessToken);
                await _secureSettingService.Remove(SecuredItem.TokenType);
                await _secureSettingService.Remove(SecuredItem.CurrentUser);

                // One client serves both the discovery request and the token request.
                var client = new HttpClient();

                // The discovery document address comes from the Authorization:DiscoveryDocument
                // app setting; its token endpoint is used below.
                var discoveryDoc = await client.GetDiscoveryDocumentAsync(AppSettingsManager.Settings["Authorization:DiscoveryDocument"]);

                // A discovery error throws instead of returning a result, leaving
                // RunExHandledOperationAsync to handle it.
                if (discoveryDoc.IsError)
                    throw new Exception(discoveryDoc.Error);

                var authenticationResponse = await client.RequestPasswordTokenAsync(new PasswordTokenRequest
                {
                    Address = discoveryDoc.TokenEndpoint
                    , ClientId = "YOUR_CLIENT_ID"
                    , ClientSecret = "YOUR_CLIENT_SECRET"
                    , Scope = "openid profile email roles RALSAVOApi"
                    , UserName = userName
                    , Password = password
                });

                // Only a missing access token counts as failure here; IsSuccess stays at its
                // default of false.
                if (authenticationResponse.AccessToken == null)
                {
                    return new SignInResult { ErrorMessage = "Invalid Username or Password" };
                }

                // Set before decoding the token, so ApiClient holds it even if the claim reads
                // below throw.
                ApiClient.AuthTokenType = null;
                ApiClient.AuthToken = null;
                ApiClient.AuthTokenType = "Bearer";
                ApiClient.AuthToken = authenticationResponse.AccessToken;

                var jwtHandler = new JwtSecurityTokenHandler();
                // ReadToken decodes the token only so its claims can be read.
                var jwtSecurityToken = jwtHandler.ReadToken(authenticationResponse.AccessToken) as JwtSecurityToken;
                // First throws if there is no sub claim; sub becomes the stored user's Id.
                string uid = jwtSecurityToken.Claims.First(x => x.Type == "sub").Value;
                // Takes the first claim that is either preferred_username or username, in the
                // order the token lists them.
                string uname = jwtSecurityToken.Claims.First(x => x.Type == "preferred_username" || x.Type == "username").Value;

                // Roles is set to null, so no role data is stored for the admin user.
                var _user = new User { Id = uid, UserName = uname, Roles = null, AuthToken = authenticationResponse.AccessToken, AuthTokenType = "Bearer", LoginDate = DateTime.Now };
                // Unlike SignInAsync, this path stores the token type as well as the token and
                // user.
                await _secureSettingService.SetValueAsync(SecuredItem.AccessToken, authenticationResponse.AccessToken);
                await _secureSettingService.SetValueAsync(SecuredItem.TokenType, "Bearer");
                await _secureSettingService.SetValueAsync(SecuredItem.CurrentUser, _user);

                var token = await _secureSettingService.GetValueAsync<string>(SecuredItem.AccessToken);

                return new SignInResult
                {
                    IsSuccess = true
                };
            });
        }

        /// <summary>
        /// Posts the username and OTP with the stored token and returns the server's Message for
        /// any status. An empty string means an exception was caught.
        /// </summary>
        public async Task<string> ValidateOTP(string username, string OTP)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var token = await _secureSettingService.GetValueAsync<string>(SecuredItem.AccessToken);
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, "/api/v1/Login/ValidateOTP");

                    StringContent content = new StringContent(JsonConvert.SerializeObject(new ValidateOTPRequest { Username = username, OTP = OTP }), Encoding.UTF8, "application/json-patch+json");

                    client.BaseAddress = new Uri(url);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    var _smsResult = await client.PostAsync(url, content);
                    var resultContent = await _smsResult.Content.ReadAsStringAsync();
                    // Null for an empty body, which makes result.Message throw and the catch
                    // return an empty string.
                    var result = JsonConvert.DeserializeObject<LoginResponse>(resultContent);

                    if (_smsResult.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        if (resultContent.Contains(@"false"))
                        {
                            return result.Message;
                        }
                        else
                        {
                            return result.Message;
                        }
                    }
                    else
                    {
                        return result.Message;
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Asks the server to send a new SMS OTP with the stored token; it returns the body's
        /// Message on 200 and an empty string on any other status or exception.
        /// </summary>
        public async Task<string> ResendSMSOTP(string username)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var token = await _secureSettingService.GetValueAsync<string>(SecuredItem.AccessToken);
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, "/api/v1/Login/SendSMSOTP");

                    StringContent content = new StringContent(JsonConvert.SerializeObject(new Models.Requests.SendSMSOTP { Username = username, OverrideSMS = "" }), Encoding.UTF8, "application/json-patch+json");

                    client.BaseAddress = new Uri(url);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    var _smsResult = await client.PostAsync(url, content);
                    var resultContent = await _smsResult.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<LoginResponse>(resultContent);

                    if (_smsResult.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        if (resultContent.Contains(@"false"))
                        {
                            return result.Message;
                        }
                        else
                        {
                            return result.Message;
                        }
                    }
                    else
                    {
                        // Here a non-200 status gives an empty string, whereas ValidateOTP returns
                        // the message for any status.
                        return string.Empty;
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fetches a new token itself rather than using the stored one, so it can run before
        /// sign-in. It returns the ContactUsDetails value, or an empty string when the request
        /// fails or no such entry exists.
        /// </summary>
        public async Task<string> GetContactUs()
        {
            try
            {
                string ContactUsDetails = "";
                using (HttpClient client = new HttpClient())
                {
                    // This token goes only on this request's header; it is neither stored nor set
                    // on ApiClient.
                    var token = ApiClient.GetRALSAVOAccessToken();
                    var apiUrl = string.Format("/api/v1/WebSettings/GetWebSettingsValue?Group={0}&Key={1}&Environment={2}", "ContactUs", AppSettingsManager.Settings["WebSettings:Key"], AppSettingsManager.Settings["Application:ApplicationEnv"]);
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

                    client.BaseAddress = new Uri(url);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    var response = await client.GetAsync(client.BaseAddress.ToString());

                    if (response.IsSuccessStatusCode)
                    {
                        var webSettingsResult = JsonConvert.DeserializeObject<WebSettingsResponse>(await response.Content.ReadAsStringAsync());
                        var ContactData = webSettingsResult.Datas.Where(x => x.Type.Equals("ContactUsDetails")).FirstOrDefault();

                        if (ContactData != null)
                            ContactUsDetails = ContactData.Value;
                    }
                }

                return ContactUsDetails;
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace, so errors reach the caller
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// Replaces the stored theme with the MobileTheme setting from the MobileSettings group. A
        /// success without that entry stores a default ThemeResponse, and a failed status leaves no
        /// theme stored.
        /// </summary>
        public async Task GetThemedColor()
        {
            try
            {
                // Removed first, so a failure anywhere below leaves no theme rather than an old
                // one.
                await _secureSettingService.Remove(SecuredItem.Theme);

                using (HttpClient client = new HttpClient())
                {
                    var token = ApiClient.GetRALSAVOAccessToken();
                    var apiUrl = string.Format("/api/v1/WebSettings/GetWebSettingsValue?Group={0}&Key={1}&Environment={2}", "MobileSettings", AppSettingsManager.Settings["WebSettings:Key"], AppSettingsManager.Settings["Application:ApplicationEnv"]);
                    var url = UrlHelper.Combine(Settings.BaseApiUrl, apiUrl);

                    client.BaseAddress = new Uri(url);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

                    var response = client.GetAsync(client.BaseAddress.ToString());
                    response.Wait();

                    var result = response.Result;
                    if (result.IsSuccessStatusCode)
                    {
                        var content = await result.Content.ReadAsStringAsync();
                        // This group is read as a Response envelope holding a list in Data, not as
                        // WebSettingsResponse with Datas as elsewhere.
                        var mobileSettings = JsonConvert.DeserializeObject<Response<List<WebSettingsResponse.Data>>>(content);
                        var theme = new ThemeResponse();
                        if (mobileSettings?.Data != null)
                        {
                            var option = mobileSettings?.Data?.FirstOrDefault(x => x.Type.Equals("MobileTheme"));
                            if (option != null)
                            {
                                // The entry's Value is itself a JSON document, parsed a second
                                // time into ThemeResponse.
                                theme = JsonConvert.DeserializeObject<ThemeResponse>(option.Value);
                            }
                        }

                        await _secureSettingService.SetValueAsync(SecuredItem.Theme, theme);
                    }
                }
            }
            catch (Exception er)
            {
                // Rethrows the same exception object to the caller; throw er starts a new stack
                // trace at this line.
                throw er;
            }
        }
    }
}
