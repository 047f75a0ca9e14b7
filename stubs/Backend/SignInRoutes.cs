// Stand-in for the sign-in servers: the mobile-version API (token + version config), the app-client
// token (/api/v1/Token), the OIDC server used by the admin (discovery, JWKS, password grant), the
// buyer login and the one-time code (the SMS gateway stand-in prints each code it "sends").
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using Microsoft.IdentityModel.Tokens;

namespace RalsavoBackend
{
    public static class SignInRoutes
    {
        private const int TokenLifetimeSeconds = 3600;
        private static readonly TimeSpan CodeLifetime = TimeSpan.FromMinutes(5);

        public class CredentialsBody { public string Username { get; set; } public string Password { get; set; } }
        public class LoginBody { public string UserName { get; set; } public string Password { get; set; } public List<string> BrandCode { get; set; } }
        public class SendCodeBody { public string Username { get; set; } public string OverrideSMS { get; set; } }
        public class ValidateCodeBody { public string Username { get; set; } public string OTP { get; set; } }

        public static void MapSignIn(this WebApplication app, Store store)
        {
            var data = store.Data;

            // ---- mobile-version API ----
            app.MapPost("/mobileversion/token", (HttpRequest request) =>
            {
                if (Api.Query(request, "username") != data.MobileVersion.Username || Api.Query(request, "password") != data.MobileVersion.Password)
                    return Results.Json("Invalid username or password.", Store.Json, statusCode: StatusCodes.Status401Unauthorized);
                var token = Store.NewToken();
                lock (store.Gate) store.VersionTokens.Add(token);
                return Api.Bare(token);
            });

            app.MapGet("/mobileversion/api/v1/Mobile/Config/Version/{version}", (HttpRequest request) =>
            {
                var header = request.Headers.Authorization.ToString();
                var token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : "";
                lock (store.Gate)
                {
                    if (!store.VersionTokens.Contains(token))
                        return Results.Json("A valid bearer token from /mobileversion/token is required.", Store.Json, statusCode: StatusCodes.Status401Unauthorized);
                }
                var baseUrl = Store.BaseUrl(request);
                return Api.Bare(new
                {
                    id = 1,
                    version = data.MobileVersion.CurrentVersion,
                    type = data.MobileVersion.Type,
                    sub_type = data.MobileVersion.Environment,
                    app_host_url = baseUrl,
                    ralsavo_web_url = baseUrl + "portal",
                    app_upload_url = (string)null,
                    myIPLink = (string)null
                });
            });

            // ---- app-client token (ApiClient.GetRALSAVOAccessToken) ----
            app.MapPost("/api/v1/Token", async (HttpRequest request) =>
            {
                var body = await Api.ReadBody<CredentialsBody>(request);
                if (body == null || body.Username != data.AppClient.Username || body.Password != data.AppClient.Password)
                    return Api.Bare(new { error = "invalid_client", errorDescription = "Unknown application client or wrong password." }, StatusCodes.Status401Unauthorized);
                var token = CreateJwt(store, Store.BaseUrl(request) + "api", new[]
                {
                    new Claim("sub", body.Username),
                    new Claim("client_id", body.Username),
                    new Claim("scope", "RALSAVOApi")
                });
                return Api.Bare(new { access_token = token, token_type = "Bearer", expires_in = TokenLifetimeSeconds });
            });

            // ---- OIDC (admin sign-in) ----
            app.MapGet("/identity/.well-known/openid-configuration", (HttpRequest request) =>
            {
                var authority = Authority(request);
                return Api.Bare(new
                {
                    issuer = authority,
                    jwks_uri = authority + "/.well-known/openid-configuration/jwks",
                    token_endpoint = authority + "/connect/token",
                    scopes_supported = data.OidcClient.Scopes,
                    claims_supported = new[] { "sub", "preferred_username", "name", "email", "role" },
                    grant_types_supported = new[] { "password" },
                    response_types_supported = new[] { "token" },
                    subject_types_supported = new[] { "public" },
                    id_token_signing_alg_values_supported = new[] { "RS256" },
                    token_endpoint_auth_methods_supported = new[] { "client_secret_basic", "client_secret_post" }
                });
            });

            app.MapGet("/identity/.well-known/openid-configuration/jwks", () =>
            {
                var parameters = store.SigningKey.ExportParameters(false);
                return Api.Bare(new
                {
                    keys = new[]
                    {
                        new
                        {
                            kty = "RSA", use = "sig", alg = "RS256", kid = store.SigningKeyId,
                            n = Base64UrlEncoder.Encode(parameters.Modulus),
                            e = Base64UrlEncoder.Encode(parameters.Exponent)
                        }
                    }
                });
            });

            app.MapPost("/identity/connect/token", async (HttpRequest request) =>
            {
                if (!request.HasFormContentType)
                    return OAuthError(StatusCodes.Status400BadRequest, "invalid_request", "The token request must be form-encoded.");
                var form = await request.ReadFormAsync();
                var (clientId, clientSecret) = ClientCredentials(request, form);
                if (clientId != data.OidcClient.ClientId || clientSecret != data.OidcClient.ClientSecret)
                    return OAuthError(StatusCodes.Status401Unauthorized, "invalid_client", "Unknown client or wrong client secret.");
                if (form["grant_type"] != "password")
                    return OAuthError(StatusCodes.Status400BadRequest, "unsupported_grant_type", "Only the password grant is supported.");
                var scopes = form["scope"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var unknown = scopes.FirstOrDefault(s => !data.OidcClient.Scopes.Contains(s));
                if (unknown != null)
                    return OAuthError(StatusCodes.Status400BadRequest, "invalid_scope", $"Unknown scope {unknown}.");

                var account = store.FindByUsername(form["username"]);
                string password;
                lock (store.Gate) password = account?.Password;
                if (account == null || password != form["password"] || !account.IsActive)
                    return OAuthError(StatusCodes.Status400BadRequest, "invalid_grant", "Invalid username or password.");
                if (!account.IsAdmin)
                    return OAuthError(StatusCodes.Status400BadRequest, "invalid_grant", "Only admin accounts can sign in here.");

                var token = CreateJwt(store, Authority(request), new[]
                {
                    new Claim("sub", account.CustomerNumber),
                    new Claim("preferred_username", account.Username),
                    new Claim("name", account.CustomerName ?? ""),
                    new Claim("email", account.EmailAddress ?? ""),
                    new Claim("role", account.UserType),
                    new Claim("scope", string.Join(' ', scopes))
                });
                return Api.Bare(new { access_token = token, token_type = "Bearer", expires_in = TokenLifetimeSeconds, scope = string.Join(' ', scopes) });
            });

            // ---- buyer login and one-time code ----
            app.MapPost("/api/v1/Login", async (HttpRequest request) =>
            {
                var body = await Api.ReadBody<LoginBody>(request);
                if (body == null || string.IsNullOrWhiteSpace(body.UserName) || string.IsNullOrEmpty(body.Password))
                    return Api.Fail(StatusCodes.Status400BadRequest, "Username and password are required.");
                var account = store.FindByUsername(body.UserName);
                lock (store.Gate)
                {
                    if (account == null || account.Password != body.Password)
                        return Api.Fail(StatusCodes.Status401Unauthorized, "Invalid username or password.");
                    if (!account.IsActive)
                        return Api.Fail(StatusCodes.Status403Forbidden, "This account is inactive. Please contact us.");
                    if (body.BrandCode != null && body.BrandCode.Count > 0 && !body.BrandCode.Contains(account.Brand, StringComparer.OrdinalIgnoreCase))
                        return Api.Fail(StatusCodes.Status403Forbidden, "This account is not registered for this brand.");
                    account.NumOfLogs++;
                    account.LastLogDate = DateTime.Now;
                }
                // The app reads the envelope's succeeded flag.
                return Api.Ok(new { username = account.Username, customerNumber = account.CustomerNumber, customerName = account.CustomerName },
                    "Login successful.");
            });

            app.MapPost("/api/v1/Login/SendSMSOTP", async (HttpRequest request) =>
            {
                var body = await Api.ReadBody<SendCodeBody>(request);
                var account = store.FindByUsername(body?.Username);
                if (account == null)
                    return Api.Fail(StatusCodes.Status404NotFound, "User not found.");
                var number = string.IsNullOrWhiteSpace(body.OverrideSMS) ? account.ContactNumber : body.OverrideSMS.Trim();
                if (string.IsNullOrEmpty(number))
                    return Api.Fail(StatusCodes.Status400BadRequest, "No mobile number is registered for this account.");
                var code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
                lock (store.Gate)
                    store.OneTimeCodes[account.Username] = new OneTimeCode { Code = code, ExpiresAt = DateTime.UtcNow + CodeLifetime };
                // The code is only written to this process's console along with the number; no
                // text message is sent to that number, as a real SMS gateway would do.
                Console.WriteLine($"[SMS] to {number} ({account.Username}): Your RALSAVO one-time code is {code}");
                return Api.Ok(null, $"A one-time code was sent to {Mask(number)}.");
            });

            app.MapPost("/api/v1/Login/ValidateOTP", async (HttpRequest request) =>
            {
                var body = await Api.ReadBody<ValidateCodeBody>(request);
                var account = store.FindByUsername(body?.Username);
                if (account == null)
                    return Api.Fail(StatusCodes.Status404NotFound, "User not found.");
                lock (store.Gate)
                {
                    if (!store.OneTimeCodes.TryGetValue(account.Username, out var sent))
                        return Api.Fail(StatusCodes.Status400BadRequest, "No OTP is pending for this user. Please request a new one.");
                    if (sent.ExpiresAt < DateTime.UtcNow)
                        return Api.Fail(StatusCodes.Status400BadRequest, "OTP has expired. Please request a new one.");
                    if (sent.Code != body.OTP?.Trim())
                        return Api.Fail(StatusCodes.Status400BadRequest, "OTP is invalid. Please try again.");
                    store.OneTimeCodes.Remove(account.Username);
                }
                return Api.Ok(null, "OTP is valid.");
            });
        }

        private static string Authority(HttpRequest request) => Store.BaseUrl(request) + "identity";

        private static string Mask(string number) =>
            number.Length <= 4 ? number : new string('*', number.Length - 4) + number.Substring(number.Length - 4);

        private static IResult OAuthError(int status, string error, string description) =>
            Api.Bare(new { error, error_description = description }, status);

        /// <summary>Client id and secret from a Basic header, else from the form.</summary>
        private static (string, string) ClientCredentials(HttpRequest request, IFormCollection form)
        {
            var header = request.Headers.Authorization.ToString();
            if (header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                    var colon = pair.IndexOf(':');
                    if (colon > 0)
                        return (Uri.UnescapeDataString(pair.Substring(0, colon).Replace('+', ' ')),
                                Uri.UnescapeDataString(pair.Substring(colon + 1).Replace('+', ' ')));
                }
                catch (FormatException)
                {
                }
                return (null, null);
            }
            return (form["client_id"], form["client_secret"]);
        }

        private static string CreateJwt(Store store, string issuer, IEnumerable<Claim> claims)
        {
            var key = new RsaSecurityKey(store.SigningKey) { KeyId = store.SigningKeyId };
            var now = DateTime.UtcNow;
            var token = new JwtSecurityToken(issuer, "RALSAVOApi", claims, now, now.AddSeconds(TokenLifetimeSeconds),
                new SigningCredentials(key, SecurityAlgorithms.RsaSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
