// Stand-in for the Akavache package (not served here): the two caches the app uses.
// Secure is kept (unencrypted) in DataDirectory/<ApplicationName>/secure-cache.json, so it survives a
// restart; InMemory lives as long as the process.
using System;
using System.IO;

namespace Akavache
{
    public static class BlobCache
    {
        private static readonly object Sync = new object();
        private static JsonBlobCache secure;

        public static string ApplicationName { get; set; }

        /// <summary>PHONE_DATA_DIR, else ralsavo-phone in the temp folder.</summary>
        public static string DataDirectory =>
            Environment.GetEnvironmentVariable("PHONE_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "ralsavo-phone");

        public static ISecureBlobCache InMemory { get; } = new JsonBlobCache(null);

        /// <summary>The file cache of the current DataDirectory and ApplicationName.</summary>
        public static ISecureBlobCache Secure
        {
            get
            {
                if (string.IsNullOrEmpty(ApplicationName))
                    throw new InvalidOperationException("Set BlobCache.ApplicationName before using BlobCache.Secure.");

                var path = Path.Combine(DataDirectory, ApplicationName, "secure-cache.json");
                lock (Sync)
                {
                    if (secure == null || secure.FilePath != path)
                        secure = new JsonBlobCache(path);

                    return secure;
                }
            }
        }
    }
}
