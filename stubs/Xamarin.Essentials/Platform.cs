// Stand-in for the Xamarin.Essentials package: what the phone stand-in sets up (OpenUriHandler) and
// where the device's data is kept (DataDirectory).
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>Receives every address Browser.OpenAsync and Launcher.OpenAsync open. Unset: printed to stdout.</summary>
        public static Func<Uri, Task> OpenUriHandler { get; set; }

        /// <summary>Where Preferences keeps its file: PHONE_DATA_DIR, else ralsavo-phone in the temp folder.</summary>
        public static string DataDirectory =>
            Environment.GetEnvironmentVariable("PHONE_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "ralsavo-phone");

        internal static Task OpenUri(string opener, Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));

            var handler = OpenUriHandler;
            if (handler != null)
                return handler(uri);

            Console.WriteLine("[" + opener + "] " + uri.AbsoluteUri);
            return Task.CompletedTask;
        }
    }
}
