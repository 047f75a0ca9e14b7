// Stand-in for the Xam.Plugin.Media package (a device's camera and gallery): the device is a folder.
// A photo "taken" is a blank PNG written under CameraDirectory, a video a blank MP4; a pick returns
// files from GalleryDirectory. Camera and gallery can be switched off to act as a device without them.
using System;
using System.IO;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private static bool? hasCamera;
        private static bool? hasGallery;
        private static string galleryDirectory;

        public static IMedia Current { get; } = new MediaImplementation();

        /// <summary>Camera present. Default: true unless PHONE_HAS_CAMERA is false or 0.</summary>
        public static bool HasCamera
        {
            get { return hasCamera ?? EnvironmentFlag("PHONE_HAS_CAMERA"); }
            set { hasCamera = value; }
        }

        /// <summary>Gallery present. Default: true unless PHONE_HAS_GALLERY is false or 0.</summary>
        public static bool HasGallery
        {
            get { return hasGallery ?? EnvironmentFlag("PHONE_HAS_GALLERY"); }
            set { hasGallery = value; }
        }

        /// <summary>PHONE_DATA_DIR, else ralsavo-phone in the temp folder.</summary>
        public static string DataDirectory =>
            Environment.GetEnvironmentVariable("PHONE_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "ralsavo-phone");

        /// <summary>Where taken photos and videos are written: DataDirectory/camera.</summary>
        public static string CameraDirectory => Path.Combine(DataDirectory, "camera");

        /// <summary>Where picks come from. Default: PHONE_GALLERY_DIR, else DataDirectory/gallery.</summary>
        public static string GalleryDirectory
        {
            get { return galleryDirectory ?? Environment.GetEnvironmentVariable("PHONE_GALLERY_DIR") ?? Path.Combine(DataDirectory, "gallery"); }
            set { galleryDirectory = value; }
        }

        private static bool EnvironmentFlag(string name)
        {
            var value = Environment.GetEnvironmentVariable(name)?.Trim();
            return !(string.Equals(value, "false", StringComparison.OrdinalIgnoreCase) || value == "0");
        }
    }
}
