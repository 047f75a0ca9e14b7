// Stand-in for the Xamarin.Essentials package: what the phone stand-in (or a test) sets up.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        private static string dataDirectory;

        /// <summary>Receives every address Browser.OpenAsync and Launcher.OpenAsync open. Unset: printed to stdout.</summary>
        public static Func<Uri, Task> OpenUriHandler { get; set; }

        /// <summary>What DeviceInfo.Platform reports. Default: Android.</summary>
        public static DevicePlatform DevicePlatform { get; set; } = DevicePlatform.Android;

        /// <summary>Where Preferences keeps its file. Default: PHONE_DATA_DIR, else ralsavo-phone in the temp folder.</summary>
        public static string DataDirectory
        {
            get { return dataDirectory ?? Environment.GetEnvironmentVariable("PHONE_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "ralsavo-phone"); }
            set { dataDirectory = value; }
        }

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
