// Stand-in for the Xam.Plugin.Media package: the device side. Taking writes a blank file into
// CrossMedia.CameraDirectory (copied into the gallery when SaveToAlbum is set); picking copies files
// from CrossMedia.GalleryDirectory (in name order) into DataDirectory/picked, as a phone hands the app
// its own copy. Nothing to pick gives null, as when the person cancels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    internal class MediaImplementation : IMedia
    {
        // A 1x1 white PNG.
        private static readonly byte[] BlankPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01, 0x08, 0x02, 0x00, 0x00, 0x00, 0x90, 0x77, 0x53,
            0xDE, 0x00, 0x00, 0x00, 0x0C, 0x49, 0x44, 0x41, 0x54, 0x78, 0xDA, 0x63, 0xF8, 0xFF, 0xFF, 0x3F,
            0x00, 0x05, 0xFE, 0x02, 0xFE, 0x33, 0x12, 0x95, 0x14, 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E,
            0x44, 0xAE, 0x42, 0x60, 0x82
        };

        // An MP4 with its file-type box only: no tracks, so no frames.
        private static readonly byte[] BlankMp4 =
        {
            0x00, 0x00, 0x00, 0x18, 0x66, 0x74, 0x79, 0x70, 0x69, 0x73, 0x6F, 0x6D,
            0x00, 0x00, 0x02, 0x00, 0x69, 0x73, 0x6F, 0x6D, 0x6D, 0x70, 0x34, 0x31
        };

        private static readonly string[] PhotoExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".webp", ".heic" };
        private static readonly string[] VideoExtensions = { ".mp4", ".mov", ".m4v", ".3gp", ".avi", ".mkv", ".webm" };

        public bool IsCameraAvailable => CrossMedia.HasCamera;

        public bool IsTakePhotoSupported => CrossMedia.HasCamera;

        public bool IsTakeVideoSupported => CrossMedia.HasCamera;

        public bool IsPickPhotoSupported => CrossMedia.HasGallery;

        public bool IsPickVideoSupported => CrossMedia.HasGallery;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default(CancellationToken)) =>
            Run(token, () => Take(IsTakePhotoSupported, options, "IMG", ".png", BlankPng));

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options, CancellationToken token = default(CancellationToken)) =>
            Run(token, () => Take(IsTakeVideoSupported, options, "VID", ".mp4", BlankMp4));

        /// <summary>
        /// The options are not used here: the copy keeps the gallery file's bytes, with none of the
        /// resizing, compression or rotation that the plugin applies from PickMediaOptions.
        /// </summary>
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default(CancellationToken)) =>
            Run(token, () => Pick(IsPickPhotoSupported, PhotoExtensions, 1).FirstOrDefault());

        public Task<List<MediaFile>> PickPhotosAsync(PickMediaOptions options = null, MultiPickerOptions pickerOptions = null, CancellationToken token = default(CancellationToken)) =>
            Run(token, () =>
            {
                var picked = Pick(IsPickPhotoSupported, PhotoExtensions, pickerOptions?.MaximumImagesCount ?? 0);
                return picked.Count == 0 ? null : picked;
            });

        public Task<MediaFile> PickVideoAsync(CancellationToken token = default(CancellationToken)) =>
            Run(token, () => Pick(IsPickVideoSupported, VideoExtensions, 1).FirstOrDefault());

        private static MediaFile Take(bool supported, StoreCameraMediaOptions options, string prefix, string extension, byte[] content)
        {
            if (!supported)
                throw new NotSupportedException("This device has no camera.");

            var folder = Path.Combine(CrossMedia.CameraDirectory, options?.Directory ?? "");
            var name = string.IsNullOrEmpty(options?.Name)
                ? prefix + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss")
                : Path.GetFileNameWithoutExtension(options.Name);

            var path = UniquePath(folder, name + extension);
            File.WriteAllBytes(path, content);

            string albumPath = null;
            if (options != null && options.SaveToAlbum)
            {
                albumPath = UniquePath(CrossMedia.GalleryDirectory, Path.GetFileName(path));
                File.Copy(path, albumPath);
            }

            Console.WriteLine("[camera] took " + path);
            return new MediaFile(path, albumPath);
        }

        private static List<MediaFile> Pick(bool supported, string[] extensions, int maximum)
        {
            if (!supported)
                throw new NotSupportedException("This device has no gallery.");

            var gallery = CrossMedia.GalleryDirectory;
            var files = Directory.Exists(gallery)
                ? Directory.GetFiles(gallery)
                    .Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .OrderBy(f => f, StringComparer.Ordinal)
                    .ToList()
                : new List<string>();

            if (maximum > 0)
                files = files.Take(maximum).ToList();

            var picked = new List<MediaFile>();
            foreach (var file in files)
            {
                var copy = UniquePath(Path.Combine(CrossMedia.DataDirectory, "picked"), Path.GetFileName(file));
                File.Copy(file, copy);
                picked.Add(new MediaFile(copy, file));
                Console.WriteLine("[gallery] picked " + file);
            }

            return picked;
        }

        // Creates the folder and returns a path there that is not taken yet: name, name_1, name_2...
        private static string UniquePath(string folder, string fileName)
        {
            Directory.CreateDirectory(folder);

            var baseName = Path.GetFileNameWithoutExtension(fileName);
            var extension = Path.GetExtension(fileName);
            var path = Path.Combine(folder, fileName);
            for (var i = 1; File.Exists(path); i++)
                path = Path.Combine(folder, baseName + "_" + i + extension);

            return path;
        }

        /// <summary>
        /// The plugin waits for the person to finish with the camera or picker, but this stub
        /// completes at once on the caller's thread. The token is checked only before the work
        /// starts, and a failure comes back as a faulted task.
        /// </summary>
        private static Task<T> Run<T>(CancellationToken token, Func<T> work)
        {
            if (token.IsCancellationRequested)
                return Task.FromCanceled<T>(token);

            try
            {
                return Task.FromResult(work());
            }
            catch (Exception ex)
            {
                return Task.FromException<T>(ex);
            }
        }
    }
}
