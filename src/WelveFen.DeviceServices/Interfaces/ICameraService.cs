using WelveFen.DeviceServices.Models;
using System.Threading;
using System.Threading.Tasks;

namespace WelveFen.DeviceServices.Interfaces
{
    /// <summary>
    /// Camera service, which provides the ability to record/take photo using the native implementation
    /// Returns album path (iOS) or file path (Android/iOS) of the media recorded
    /// </summary>
    public interface ICameraService
    {
        /// <summary>
        /// Is there an available camera on this device.
        /// </summary>
        bool IsCameraAvailable { get; }

        /// <summary>
        /// Is Camera TakePhoto supported
        /// </summary>
        bool IsTakePhotoSupported { get; }

        /// <summary>
        /// Is Camera TakeVideo supported
        /// </summary>
        bool IsTakeVideoSupported { get; }

        /// <summary>
        /// Take a photo and returns the image path (file or album)
        /// </summary>
        /// <param name="options">Options to store media - <see cref="StoreCameraMediaOptions"/></param>
        /// <returns></returns>
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default);

        /// <summary>
        /// Take a video and returns the video path (file or album)
        /// </summary>
        /// <param name="options">Options to store media - <see cref="StoreVideoOptions"/></param>
        /// <returns></returns>
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options, CancellationToken token = default);
    }
}
