// Stand-in for the RALSAVO servers' databases: the data file (data.json) loaded once at start and
// held in memory; changes (passwords, security details, one-time codes, admin log) last for the life
// of the process.
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace RalsavoBackend
{
    /// <summary>
    /// Holds the whole of data.json, which Store deserializes once in its constructor using the web
    /// JSON defaults, so camelCase keys in the file match these properties. A list left out of the
    /// file keeps its empty initializer instead of becoming null. Store's lookups search these
    /// lists, trimming the argument, ignoring case and returning the first match or null.
    /// </summary>
    public class BackendData
    {
        public MobileVersionSettings MobileVersion { get; set; }
        public UserCredentials AppClient { get; set; }
        public OidcClientSettings OidcClient { get; set; }
        public List<WebSetting> WebSettings { get; set; } = new List<WebSetting>();
        public List<SecretQuestion> SecretQuestions { get; set; } = new List<SecretQuestion>();
        public List<CheckStatusGroup> CheckStatusGroups { get; set; } = new List<CheckStatusGroup>();
        public List<Account> Accounts { get; set; } = new List<Account>();
        public List<Property> Properties { get; set; } = new List<Property>();
        public List<Banner> Banners { get; set; } = new List<Banner>();
        public Dictionary<string, string> Icons { get; set; } = new Dictionary<string, string>();
        public List<CodeName> Locations { get; set; } = new List<CodeName>();
        public List<ProjectData> Projects { get; set; } = new List<ProjectData>();
        public List<PhaseData> Phases { get; set; } = new List<PhaseData>();
        public List<BlockData> Blocks { get; set; } = new List<BlockData>();
        public List<UnitData> Units { get; set; } = new List<UnitData>();
    }

    public class MobileVersionSettings
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string CurrentVersion { get; set; }
        public string Type { get; set; }
        public string Environment { get; set; }
    }

    public class UserCredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class OidcClientSettings
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public List<string> Scopes { get; set; } = new List<string>();
    }

    public class WebSetting
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Environment { get; set; }
        public string Group { get; set; }
        public string Type { get; set; }
        // A string, or any JSON value that is sent as its JSON text (the theme).
        public JsonElement Value { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public bool IsMultiple { get; set; }

        public string ValueText => Value.ValueKind == JsonValueKind.String ? Value.GetString() : JsonSerializer.Serialize(Value, Store.Json);
    }

    public class SecretQuestion
    {
        public string Value { get; set; }
        public string Text { get; set; }
    }

    public class CheckStatusGroup
    {
        public string Group { get; set; }
        public List<string> Statuses { get; set; } = new List<string>();
    }

    public class Account
    {
        public string CustomerNumber { get; set; }
        public Guid Uid { get; set; }
        public string CustomerName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string UserType { get; set; }
        public string Brand { get; set; }
        public string EmailAddress { get; set; }
        public string ContactNumber { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Gender { get; set; }
        public string CivilStatus { get; set; }
        public string SpouseName { get; set; }
        public string Tin { get; set; }
        public DateTime DateUploaded { get; set; }
        public string SecurityQuestion1 { get; set; }
        public string Answer1 { get; set; }
        public string SecurityQuestion2 { get; set; }
        public string Answer2 { get; set; }
        public bool IsActive { get; set; } = true;
        public int NumOfLogs { get; set; }
        public DateTime? LastLogDate { get; set; }
        public bool IsFirstLogin { get; set; }

        public bool IsAdmin => string.Equals(UserType, "admin", StringComparison.OrdinalIgnoreCase);
    }

    public class Property
    {
        public string ContractNumber { get; set; }
        public string Username { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string UnitName { get; set; }
        public string AccountStatus { get; set; }
        public string TurnoverStatus { get; set; }
        public string ConstructionStatus { get; set; }
        public string Image { get; set; }
        public DateTime DateUploaded { get; set; }
        // Unit details and contract terms are passed through as they are in the file.
        public JsonObject Unit { get; set; }
        public JsonObject Contract { get; set; }
        public List<Payment> Payments { get; set; } = new List<Payment>();
        public List<Due> Dues { get; set; } = new List<Due>();
        public List<Pdc> Pdcs { get; set; } = new List<Pdc>();
        public List<ContractDocument> Documents { get; set; } = new List<ContractDocument>();
        public List<TurnoverFee> TurnoverFees { get; set; } = new List<TurnoverFee>();
    }

    public class Payment
    {
        public string PaymentForm { get; set; }
        public string ORNumber { get; set; }
        public decimal? ORAmount { get; set; }
        public DateTime? ORDate { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string PaymentStatus { get; set; }
    }

    public class Due
    {
        public DateTime DueDate { get; set; }
        public decimal Amount { get; set; }
        public int? Delinquent { get; set; }
        public decimal? LPC { get; set; }
        public decimal? LPCPctRate { get; set; }
        public decimal? Insurance { get; set; }

        public decimal TotalAmount => Amount + (LPC ?? 0) + (Insurance ?? 0);
    }

    public class Pdc
    {
        public DateTime CheckDate { get; set; }
        public string CheckNumber { get; set; }
        public string BankName { get; set; }
        public string BankBranch { get; set; }
        public string AckReceiptNo { get; set; }
        public decimal Amount { get; set; }
        public string CheckStatus { get; set; }
    }

    public class ContractDocument
    {
        public string Documents { get; set; }
        public DateTime? DateSubmitted { get; set; }
        public DateTime? ValidityDate { get; set; }
    }

    public class TurnoverFee
    {
        public string Details { get; set; }
        public decimal Amount { get; set; }
    }

    public class Banner
    {
        // Null: shown to every user.
        public string Username { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
    }

    public class CodeName
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class ProjectData
    {
        public string Code { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public string Location { get; set; }
    }

    public class PhaseData
    {
        public string Code { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public string Project { get; set; }
    }

    public class BlockData
    {
        public string Code { get; set; }
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public string Project { get; set; }
        public string Phase { get; set; }
    }

    public class UnitData
    {
        public string ReferenceObject { get; set; }
        public string LotUnitName { get; set; }
        public string InventoryUnitNumber { get; set; }
        public string Project { get; set; }
        public string Phase { get; set; }
        public string Block { get; set; }
        public string Status { get; set; }
        public decimal TotalContractPrice { get; set; }
        public decimal ReservationFee { get; set; }
        public string PromoCode { get; set; }
        public decimal? GrossArea { get; set; }
        public string Inclusions { get; set; }
        public CodeName Allocation { get; set; }
        public CodeName ProductType { get; set; }
        public CodeName ProductSubType { get; set; }
        public CodeName HouseModel { get; set; }
        public List<string> AdjoiningUnits { get; set; } = new List<string>();

        public bool IsAvailable => string.Equals(Status, "Available", StringComparison.OrdinalIgnoreCase);
    }

    public class OneTimeCode
    {
        public string Code { get; set; }
        public DateTime ExpiresAt { get; set; }
    }

    /// <summary>
    /// The loaded data plus what the process keeps: one-time codes, the admin log, the
    /// mobile-version tokens handed out and the signing key. Writers take Gate.
    /// </summary>
    public class Store
    {
        public const string AccountClosed = "Account Closed";
        public const string NotQualifiedForTurnover = "Your Property is not yet Qualified for Turnover";

        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            // Plain text in answers (HTML, apostrophes) rather than \u escapes; both read the same.
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public object Gate { get; } = new object();
        public BackendData Data { get; }
        public Dictionary<string, OneTimeCode> OneTimeCodes { get; } = new Dictionary<string, OneTimeCode>(StringComparer.OrdinalIgnoreCase);
        public List<string> AdminLog { get; } = new List<string>();
        public HashSet<string> VersionTokens { get; } = new HashSet<string>();
        public RSA SigningKey { get; } = RSA.Create(2048);
        public string SigningKeyId { get; } = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));

        public Store(string path)
        {
            Data = JsonSerializer.Deserialize<BackendData>(File.ReadAllText(path), Json);
        }

        public Account FindByUsername(string username) =>
            Data.Accounts.FirstOrDefault(a => string.Equals(a.Username, username?.Trim(), StringComparison.OrdinalIgnoreCase));

        public Account FindByCustomerNumber(string customerNumber) =>
            Data.Accounts.FirstOrDefault(a => string.Equals(a.CustomerNumber, customerNumber?.Trim(), StringComparison.OrdinalIgnoreCase));

        public Property FindProperty(string contractNumber) =>
            Data.Properties.FirstOrDefault(p => string.Equals(p.ContractNumber, contractNumber?.Trim(), StringComparison.OrdinalIgnoreCase));

        public string GroupOfCheckStatus(string status) =>
            Data.CheckStatusGroups.FirstOrDefault(g => g.Statuses.Contains(status, StringComparer.OrdinalIgnoreCase))?.Group;

        public static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();

        /// <summary>This server's address as the request reached it, ending in "/".</summary>
        public static string BaseUrl(HttpRequest request) => $"{request.Scheme}://{request.Host}{request.PathBase}/";

        /// <summary>An image served by Asset/image; the app inserts the web key after the "=".</summary>
        public static string ImageUrl(HttpRequest request, string file) => BaseUrl(request) + "Asset/image?filename=" + file;
    }
}
