using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Akavache;
using Microsoft.Extensions.Configuration;
using Phone;
using WelveFen.RALSAVO.Services.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelveFen.RALSAVO.Tests
{
    /// <summary>
    /// One backend stand-in on a free loopback port for the whole run, the app's settings pointed
    /// at it, and the phone's data in a fresh folder.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        readonly Process _backend;

        public AppFixture()
        {
            Port = FreePort();
            Root = FindRoot();
            DataDirectory = Path.Combine(Path.GetTempPath(), "ralsavo-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PHONE_DATA_DIR", DataDirectory);
            Environment.SetEnvironmentVariable("RALSAVO_MobileVersionAPI__BaseUrl", BaseUrl + "mobileversion/");
            Environment.SetEnvironmentVariable("RALSAVO_Authorization__DiscoveryDocument", BaseUrl + "identity");
            Environment.SetEnvironmentVariable("RALSAVO_Authorization__TokenUrl", BaseUrl + "api/v1/Token");
            _backend = StartBackend(Port, null, out _);
        }

        public int Port { get; }

        public string Root { get; }

        public string DataDirectory { get; }

        public string BaseUrl => $"http://127.0.0.1:{Port}/";

        /// <summary>Lines the backend printed (the SMS stand-in's codes among them).</summary>
        public static List<string> BackendLines { get; } = new List<string>();

        /// <summary>The last one-time code the SMS stand-in printed for the user.</summary>
        public static string LastCode(string username) => Codes(username).LastOrDefault();

        /// <summary>Every one-time code the SMS stand-in printed for the user, oldest first.</summary>
        public static List<string> Codes(string username)
        {
            lock (BackendLines)
                return BackendLines.Where(l => l.StartsWith("[SMS]") && l.Contains("(" + username + ")")).Select(l => l.Split(' ').Last()).ToList();
        }

        public static string BackendDll(string root) => Directory.GetFiles(Path.Combine(root, "stubs", "Backend", "bin"), "Backend.dll", SearchOption.AllDirectories).First();

        /// <summary>Starts a backend stand-in, optionally on a copy of its data file.</summary>
        public Process StartBackend(int port, string dataFile, out List<string> output)
        {
            var info = new ProcessStartInfo("dotnet", $"\"{BackendDll(Root)}\"") { RedirectStandardOutput = true, UseShellExecute = false };
            info.Environment["BACKEND_PORT"] = port.ToString();
            if (dataFile != null)
                info.Environment["BACKEND_DATA"] = dataFile;
            var process = Process.Start(info);
            var lines = output = dataFile == null ? BackendLines : new List<string>();
            var ready = new TaskCompletionSource<bool>();
            process.OutputDataReceived += (_, e) =>
            {
                if (e.Data == null) return;
                lock (lines) lines.Add(e.Data);
                if (e.Data.Contains("listening")) ready.TrySetResult(true);
            };
            process.BeginOutputReadLine();
            if (!ready.Task.Wait(TimeSpan.FromSeconds(60)))
                throw new InvalidOperationException("The backend stand-in did not start.");
            return process;
        }

        /// <summary>Points the app's main API address at a closed loopback port, as when the server cannot be reached.</summary>
        public static void CutOffTheServer() => BlobCache.InMemory.InsertObject("__baseUrl", $"http://127.0.0.1:{FreePort()}/");

        /// <summary>Runs the steps with an app setting (Section:Key) changed through its RALSAVO_ variable, then puts it back.</summary>
        public static async Task WithSettingAsync(string key, string value, Func<Task> steps)
        {
            string name = "RALSAVO_" + key.Replace(":", "__");
            string old = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
            ((IConfigurationRoot)AppSettingsManager.Settings).Reload();
            try
            {
                await steps();
            }
            finally
            {
                Environment.SetEnvironmentVariable(name, old);
                ((IConfigurationRoot)AppSettingsManager.Settings).Reload();
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "WelveFen.RALSAVO.sln")))
                dir = dir.Parent;
            return dir.FullName;
        }

        public void Dispose()
        {
            try { _backend.Kill(true); } catch (InvalidOperationException) { }
            try { Directory.Delete(DataDirectory, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// A person using the app on the phone stand-in: commands name what they act on by its kind and
    /// text, as the phone prints it, instead of by number.
    /// </summary>
    public static class Person
    {
        public static async Task<PhoneSession> StartAppAsync()
        {
            var session = await PhoneSession.StartAsync(AppFactory.Create);
            await session.SettledAsync("show");
            return session;
        }

        /// <summary>
        /// Runs a command, then waits while the loading overlay still shows: work off the main
        /// thread (a first, cold run) can outlast the phone's idle wait.
        /// </summary>
        public static async Task<string> SettledAsync(this PhoneSession session, string command)
        {
            string printed = await session.RunAsync(command);
            for (int tries = 0; session.PageName() == "LoadingPage" && tries < 30; tries++)
                printed += await session.RunAsync("wait 1");
            return printed;
        }

        public static int Find(this PhoneSession session, string kind, string text)
        {
            var item = session.Screen.Items.FirstOrDefault(i => i.Kind == kind && (i.Text ?? "").Contains(text));
            Assert.True(item != null, $"No {kind} \"{text}\" on {session.Screen.Page?.GetType().Name}:\n" + string.Join("\n", session.Screen.Items));
            return item.Number;
        }

        public static Task<string> TypeAsync(this PhoneSession session, string entry, string text) => session.SettledAsync($"type {session.Find("entry", entry)} {text}");

        public static Task<string> TapAsync(this PhoneSession session, string kind, string text) => session.SettledAsync($"tap {session.Find(kind, text)}");

        public static Task<string> PickAsync(this PhoneSession session, string text) => session.SettledAsync($"pick {session.Find("item", text)}");

        public static string PageName(this PhoneSession session) => session.Screen.Page?.GetType().Name;

        /// <summary>Opens the sign-in panel and signs in; returns what the phone printed.</summary>
        public static async Task<string> SignInAsync(this PhoneSession session, string username, string password, bool admin = false, bool remember = false)
        {
            if (!session.Screen.Items.Any(i => i.Kind == "entry" && i.Text.Contains("Username")))
                await session.TapAsync("button", "Log In");
            await session.TypeAsync("Username", username);
            await session.TypeAsync("Password", password);
            if (remember)
                await session.TapAsync("checkbox", "Remember Me");
            if (admin)
                await session.TapAsync("checkbox", "Sign in as Admin");
            return await session.SettledAsync($"tap {session.Screen.Items.Last(i => i.Kind == "button" && i.Text == "Log In").Number}");
        }

        /// <summary>Signs in a buyer whose account asks for the one-time code, and types the code the SMS stand-in printed.</summary>
        public static async Task<string> SignInWithCodeAsync(this PhoneSession session, string username, string password)
        {
            int sent = AppFixture.Codes(username).Count;
            string printed = await session.SignInAsync(username, password);
            if (session.PageName() != "OTPValidationPage")
                return printed;
            for (int tries = 0; AppFixture.Codes(username).Count == sent && tries < 50; tries++)
                await Task.Delay(100);
            string code = AppFixture.LastCode(username);
            var boxes = session.Screen.Items.Where(i => i.Kind == "entry").Select(i => i.Number).ToList();
            for (int digit = 0; digit < code.Length; digit++)
                await session.SettledAsync($"type {boxes[digit]} {code[digit]}");
            return printed + await session.TapAsync("button", "Submit");
        }
    }
}
