// Stand-in for the phone's isolated storage, which Xamarin.Forms asks for (UriImageSource keeps its
// image cache there): a folder in the temp directory for this run only, removed when the process ends.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>
    /// Places every path the app passes, with leading slashes dropped, under one temp folder per
    /// process that is made on first use. Unlike a phone's isolated storage, which survives
    /// relaunches, each run starts empty.
    /// </summary>
    sealed class FolderStore : IIsolatedStorageFile
    {
        static readonly Lazy<FolderStore> Instance = new Lazy<FolderStore>(() => new FolderStore());

        readonly string _root;

        FolderStore()
        {
            _root = Path.Combine(Path.GetTempPath(), "phone-store-" + Environment.ProcessId);
            Directory.CreateDirectory(_root);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                try
                {
                    Directory.Delete(_root, true);
                }
                catch (IOException)
                {
                }
            };
        }

        public static FolderStore ForThisRun => Instance.Value;

        string Full(string path) => Path.Combine(_root, path.TrimStart('/', '\\'));

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
