using WelveFen.DeviceServices.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WelveFen.DeviceServices.Interfaces
{
    /// <summary>
    /// Gallery service, which provides the ability to select photo or video from device gallery using the native implementation
    /// Returns temporary file path of the media recorded
    /// </summary>
    public interface IGalleryService
    {
        /// <summary>
        /// Is Gallery PickPhoto supported
        /// </summary>
        bool IsPickPhotoSupported { get; }

        /// <summary>
        /// Is Gallery PickVideo supported
        /// </summary>
        bool IsPickVideoSupported { get; }

        /// <summary>
        /// Select a photo from gallery and returns the file path
        /// </summary>
        /// <param name="options">Options to pick media - <see cref="PickMediaOptions"/></param>
        /// <returns></returns>
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options, CancellationToken token = default);

        /// <summary>
        /// Select photos from gallery and returns the file paths
        /// </summary>
        /// <param name="options">Options to pick media - <see cref="PickMediaOptions"/></param>
        /// <returns></returns>
        Task<IEnumerable<MediaFile>> PickPhotosAsync(PickMediaOptions options, MultiPickerOptions multiOptions, CancellationToken token = default);

        /// <summary>
        /// Select a video from gallery and returns the file path
        /// </summary>
        /// <returns></returns>
        Task<MediaFile> PickVideoAsync(CancellationToken token = default);
    }
}
