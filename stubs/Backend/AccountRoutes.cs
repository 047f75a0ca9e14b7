// Stand-in for the RALSAVO main API's account side: accounts, security questions and answers,
// password and security changes, the admin's customer list and impersonation log, web settings
// (brands, OTP switch, theme, contact details) and the icon and banner resources.
namespace RalsavoBackend
{
    public static class AccountRoutes
    {
        public class PasswordBody { public string Id { get; set; } public string Username { get; set; } public string Password { get; set; } }
        public class AnswerBody { public string Id { get; set; } public string Username { get; set; } public string QuestionId { get; set; } public string Answer { get; set; } }
        public class AdminLogBody { public string Username { get; set; } public string ImpersonatedUsername { get; set; } }

        public class SecurityBody
        {
            public string Id { get; set; }
            public string EmailAddress { get; set; }
            public string ContactNumber { get; set; }
            public string SecurityQuestion1 { get; set; }
            public string Answer1 { get; set; }
            public string SecurityQuestion2 { get; set; }
            public string Answer2 { get; set; }
        }

        public static void MapAccounts(this WebApplication app, Store store)
        {
            var data = store.Data;

            // Read both as Response<AccountInfoResponse> and as CurrentUserResponse.
            app.MapGet("/api/v1/Account", (HttpRequest request) =>
            {
                var username = Api.Query(request, "username");
                if (username.Length == 0)
                    return Results.Json("The username query is required.", Store.Json, statusCode: StatusCodes.Status400BadRequest);
                var account = store.FindByUsername(username);
                if (account == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for username {username}.");
                lock (store.Gate) return Api.Ok(AccountData(store, account));
            });

            app.MapGet("/api/v1/Account/{id}", (string id) =>
            {
                var account = store.FindByCustomerNumber(id);
                if (account == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for customer number {id}.");
                lock (store.Gate) return Api.Ok(AccountData(store, account));
            });

            app.MapPut("/api/v1/Account/{id}/Password", async (HttpRequest request, string id) =>
            {
                var body = await Api.ReadBody<PasswordBody>(request);
                var account = store.FindByCustomerNumber(id);
                if (account == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for customer number {id}.");
                if (body == null || string.IsNullOrWhiteSpace(body.Password))
                    return Api.Fail(StatusCodes.Status400BadRequest, "The new password is required.");
                if (!string.IsNullOrEmpty(body.Username) && !Api.Same(body.Username, account.Username))
                    return Api.Fail(StatusCodes.Status400BadRequest, "The username does not match this account.");
                lock (store.Gate) account.Password = body.Password;
                Console.WriteLine($"[account] password changed for {account.Username}");
                return Api.Ok(null, "Password updated.");
            });

            app.MapPut("/api/v1/Account/{id}/Security", async (HttpRequest request, string id) =>
            {
                var body = await Api.ReadBody<SecurityBody>(request);
                var account = store.FindByCustomerNumber(id);
                if (account == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for customer number {id}.");
                var error = CheckSecurity(data, body);
                if (error != null)
                    return Api.Fail(StatusCodes.Status400BadRequest, error);
                lock (store.Gate)
                {
                    account.EmailAddress = body.EmailAddress.Trim();
                    account.ContactNumber = body.ContactNumber.Trim();
                    account.SecurityQuestion1 = body.SecurityQuestion1;
                    account.Answer1 = body.Answer1.Trim();
                    account.SecurityQuestion2 = body.SecurityQuestion2;
                    account.Answer2 = body.Answer2.Trim();
                    account.IsFirstLogin = false;
                }
                Console.WriteLine($"[account] security details changed for {account.Username}");
                return Api.Ok(null, "Security details updated.");
            });

            app.MapPost("/api/v1/Account/{id}/CheckAnswer", async (HttpRequest request, string id) =>
            {
                var body = await Api.ReadBody<AnswerBody>(request);
                var account = store.FindByCustomerNumber(id);
                if (account == null || (!string.IsNullOrEmpty(body?.Username) && !Api.Same(body.Username, account.Username)))
                    return Api.Fail(StatusCodes.Status404NotFound, "Account not found.");
                if (body == null || string.IsNullOrEmpty(body.QuestionId))
                    return Api.Fail(StatusCodes.Status400BadRequest, "The question is required.");
                string expected;
                lock (store.Gate)
                    expected = body.QuestionId == account.SecurityQuestion1 ? account.Answer1
                             : body.QuestionId == account.SecurityQuestion2 ? account.Answer2
                             : null;
                var correct = expected != null && Api.Same(expected, body.Answer);
                return Api.Ok(correct, correct ? "The answer is correct." : "The answer is incorrect.");
            });

            app.MapGet("/api/v1/SecretQuestion", () =>
                Api.Ok(data.SecretQuestions.Select(q => new { value = q.Value, text = q.Text })));

            app.MapGet("/api/v1/Customers", (HttpRequest request) =>
            {
                var requester = store.FindByUsername(Api.Query(request, "Username"));
                if (requester == null || !requester.IsAdmin)
                    return Api.Fail(StatusCodes.Status403Forbidden, "Only an admin can list customers.");
                var search = Api.Query(request, "SearchField");
                var rows = data.Accounts
                    .Where(a => !a.IsAdmin)
                    .Where(a => search.Length == 0 || Api.Has(a.CustomerName, search) || Api.Has(a.Username, search) || Api.Has(a.CustomerNumber, search))
                    .OrderBy(a => a.CustomerName, StringComparer.OrdinalIgnoreCase)
                    .ToList();
                var page = Api.Page(rows, Api.QueryInt(request, "PageNumber", 1), Api.QueryInt(request, "PageSize", 10))
                    .Select(a => new { customerNumber = a.CustomerNumber, fullName = a.CustomerName, email = a.EmailAddress, gender = a.Gender, username = a.Username });
                return Api.Ok(page, $"{rows.Count} customer(s) found.");
            });

            app.MapPost("/api/v1/Admin/log", async (HttpRequest request) =>
            {
                var body = await Api.ReadBody<AdminLogBody>(request);
                var admin = store.FindByUsername(body?.Username);
                var buyer = store.FindByUsername(body?.ImpersonatedUsername);
                if (admin == null || !admin.IsAdmin)
                    return Api.Fail(StatusCodes.Status403Forbidden, "Only an admin can act as a buyer.");
                if (buyer == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for username {body.ImpersonatedUsername}.");
                var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {admin.Username} acts as {buyer.Username}";
                lock (store.Gate) store.AdminLog.Add(line);
                Console.WriteLine($"[admin-log] {line}");
                return Api.Ok(null, "Logged.");
            });

            app.MapGet("/api/v1/WebSettings/GetWebSettingsValue", (HttpRequest request) =>
            {
                var group = Api.Query(request, "Group");
                var key = Api.Query(request, "Key");
                var environment = Api.Query(request, "Environment");
                if (group.Length == 0 || key.Length == 0 || environment.Length == 0)
                    return Api.Fail(StatusCodes.Status400BadRequest, "Group, Key and Environment are required.");
                var site = data.WebSettings.Where(s => Api.Same(s.Key, key) && Api.Same(s.Environment, environment)).ToList();
                if (site.Count == 0)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No web settings for key {key} in environment {environment}.");
                return Api.Ok(site.Where(s => Api.Same(s.Group, group)).Select(s => new
                {
                    id = s.Id, key = s.Key, environment = s.Environment, type = s.Type, value = s.ValueText,
                    description = s.Description, group = s.Group, category = s.Category, isMultiple = s.IsMultiple
                }));
            });

            app.MapGet("/api/v1/Resources/icons", (HttpRequest request) =>
                Api.Ok(data.Icons.ToDictionary(i => i.Key, i => Store.ImageUrl(request, i.Value))));

            app.MapGet("/api/v1/Resources/icons/theme/{theme}", (HttpRequest request, string theme) =>
            {
                if (!Api.Same(theme, "black") && !Api.Same(theme, "blue"))
                    return Api.Fail(StatusCodes.Status404NotFound, $"No icon theme {theme}.");
                return Api.Ok(data.Icons.ToDictionary(i => i.Key, i => Store.ImageUrl(request, "Icons/" + theme.ToLowerInvariant() + "/" + Path.GetFileName(i.Value))));
            });

            app.MapGet("/api/v1/Resources/banner", (HttpRequest request) =>
            {
                var username = Api.Query(request, "Username");
                if (store.FindByUsername(username) == null)
                    return Api.Fail(StatusCodes.Status404NotFound, $"No account found for username {username}.");
                var banners = data.Banners.Where(b => b.Username == null || Api.Same(b.Username, username));
                return Api.Ok(Api.Page(banners, Api.QueryInt(request, "PageNumber", 1), Api.QueryInt(request, "PageSize", 10)).Select(b => new
                {
                    title = b.Title,
                    imageUrl = Store.ImageUrl(request, b.Image),
                    imageLink = b.Link == null || b.Link.StartsWith("http") ? b.Link : Store.BaseUrl(request) + b.Link.TrimStart('/')
                }));
            });
        }

        /// <summary>Every field of AccountInfoResponse / CurrentUserResponse.data; answers are not sent.</summary>
        private static object AccountData(Store store, Account a) => new
        {
            id = (long)(store.Data.Accounts.IndexOf(a) + 1),
            uid = a.Uid,
            customerNumber = a.CustomerNumber,
            customerName = a.CustomerName,
            birthDate = a.BirthDate,
            gender = a.Gender,
            civilStatus = a.CivilStatus,
            spouseName = a.SpouseName,
            tin = a.Tin,
            dateUploaded = a.DateUploaded,
            securityQuestion1 = a.SecurityQuestion1,
            answer1 = (string)null,
            securityQuestion2 = a.SecurityQuestion2,
            answer2 = (string)null,
            username = a.Username,
            isActive = a.IsActive,
            numOfLogs = a.NumOfLogs,
            lastLogDate = a.LastLogDate,
            userType = a.UserType,
            emailAddress = a.EmailAddress,
            contactNumber = a.ContactNumber,
            isFirstLogin = a.IsFirstLogin
        };

        private static string CheckSecurity(BackendData data, SecurityBody body)
        {
            if (body == null) return "The security details are required.";
            if (string.IsNullOrWhiteSpace(body.EmailAddress) || !body.EmailAddress.Contains('@')) return "A valid email address is required.";
            if (string.IsNullOrWhiteSpace(body.ContactNumber)) return "A contact number is required.";
            if (!data.SecretQuestions.Any(q => q.Value == body.SecurityQuestion1) || !data.SecretQuestions.Any(q => q.Value == body.SecurityQuestion2))
                return "Unknown security question.";
            if (body.SecurityQuestion1 == body.SecurityQuestion2) return "Please choose two different security questions.";
            if (string.IsNullOrWhiteSpace(body.Answer1) || string.IsNullOrWhiteSpace(body.Answer2)) return "Both security answers are required.";
            return null;
        }
    }
}
