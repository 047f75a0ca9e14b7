/*
 * Wraps the Plugin.Media camera behind ICameraService. Each capture method checks the plugin's
 * availability flags and throws CameraException when capture cannot run. It then converts the
 * caller's options into the plugin's option type and awaits the plugin capture. The result is
 * copied into the service's own MediaFile model, carrying only Path and AlbumPath. A null plugin
 * result is passed on as null rather than wrapped.
 */
using WelveFen.DeviceServices.Converters;
using WelveFen.DeviceServices.Exceptions;
using WelveFen.DeviceServices.Interfaces;
using WelveFen.DeviceServices.Models;
using Plugin.Media;
using System.Threading;
using System.Threading.Tasks;

namespace WelveFen.DeviceServices
{
    /// <summary>
    /// Camera service
    /// </summary>
    public class CameraService : ICameraService
    {
        /// <summary>
        /// Camera service constructor
        /// </summary>
        public CameraService()
        {
            CrossMedia.Current.Initialize();
        }

        /// <summary>
        /// Whether the device has a camera at all, whatever it can capture.
        /// </summary>
        public bool IsCameraAvailable => CrossMedia.Current.IsCameraAvailable;

        /// <summary>
        /// Forwards the plugin's photo flag on every read; TakePhotoAsync requires both this and
        /// IsCameraAvailable to be true.
        /// </summary>
        public bool IsTakePhotoSupported => CrossMedia.Current.IsTakePhotoSupported;

        /// <summary>
        /// Forwards the plugin's video flag on every read; TakeVideoAsync checks it together with
        /// IsCameraAvailable.
        /// </summary>
        public bool IsTakeVideoSupported => CrossMedia.Current.IsTakeVideoSupported;

        public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default(CancellationToken))
        {
            // Both checks run before any conversion, so a device with a camera but no photo
            // support still throws CameraException.
            if (!IsCameraAvailable || !IsTakePhotoSupported)
                throw new CameraException("No camera available.");

            // The service's option model is translated into the plugin's own option type before
            // the plugin is called.
            var cameraOptions = StoreCameraMediaOptionsConverter.ConvertForPluginMedia(options);

            var media = await CrossMedia.Current.TakePhotoAsync(cameraOptions, token);

            // A null plugin result, as when no file comes back, stays null; otherwise a new
            // MediaFile holding only Path and AlbumPath is returned, so the plugin's file object
            // never reaches callers.
            return media == null
                ? null
                : new MediaFile
                {
                    Path = media.Path,
                    AlbumPath = media.AlbumPath
                };
        }

        public async Task<MediaFile> TakeVideoAsync(StoreVideoOptions options, CancellationToken token = default(CancellationToken))
        {
            // Video capture needs a camera and video support, not photo support.
            if (!IsCameraAvailable || !IsTakeVideoSupported)
                throw new CameraException("No camera available.");

            // Same conversion step as for photos, using the video option converter.
            var storeVideoOptions = StoreVideoOptionsConverter.ConvertForPluginMedia(options);

            var media = await CrossMedia.Current.TakeVideoAsync(storeVideoOptions, token);

            // Same null handling and Path/AlbumPath copy as TakePhotoAsync.
            return media == null
                ? null
                : new MediaFile
                {
                    Path = media.Path,
                    AlbumPath = media.AlbumPath
                };
        }
    }
}
