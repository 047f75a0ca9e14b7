// Stand-in for every server the RALSAVO app talks to: the main API, the mobile-version API, the
// sign-in/OIDC server, the SMS gateway (codes are printed), web pages and downloads. One process on
// 127.0.0.1; port from --urls, BACKEND_PORT, or 5080; data from BACKEND_DATA or data.json beside it.
using RalsavoBackend;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
{
    var port = Environment.GetEnvironmentVariable("BACKEND_PORT");
    builder.WebHost.UseUrls($"http://127.0.0.1:{(string.IsNullOrEmpty(port) ? "5080" : port)}");
}

var dataPath = Environment.GetEnvironmentVariable("BACKEND_DATA");
if (string.IsNullOrEmpty(dataPath))
    dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");
var store = new Store(dataPath);

var app = builder.Build();

// The app joins "{base}/" and "/path", so repeated slashes are collapsed before routing.
app.Use((context, next) =>
{
    context.Request.Path = Api.NormalizePath(context.Request.Path.Value);
    return next();
});
app.UseRouting();

app.MapSignIn(store);
app.MapAccounts(store);
app.MapProperties(store);
app.MapInventory(store);
app.MapPages(store);
app.MapFallback((HttpContext context) =>
    Api.Fail(StatusCodes.Status404NotFound, $"No route for {context.Request.Method} {context.Request.Path}."));

await app.StartAsync();
Console.WriteLine($"Backend stand-in listening on {string.Join(", ", app.Urls)} (data: {dataPath})");
await app.WaitForShutdownAsync();
