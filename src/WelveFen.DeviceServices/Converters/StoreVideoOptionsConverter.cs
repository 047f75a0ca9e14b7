/*
 * Converts the app's video capture options into Plugin.Media's StoreVideoOptions by copying each
 * field, casting enum fields to the plugin's enums and handing the nested Location to
 * LocationConverter.
 */
using Plugin.Media.Abstractions;

namespace WelveFen.DeviceServices.Converters
{
    /// <summary>
    /// Holds no state; its single static method builds a new plugin object per call.
    /// </summary>
    public class StoreVideoOptionsConverter
    {
        /// <summary>
        /// The enum casts match members by underlying number, not by name, so both enums must keep
        /// the same values; an unmatched number is passed through unchecked.
        /// </summary>
        internal static StoreVideoOptions ConvertForPluginMedia(Models.StoreVideoOptions options)
        {
            // Null in gives null out instead of throwing.
            if (options is null)
            {
                return null;
            }

            // Repeats every field from StoreCameraMediaOptionsConverter plus the three video
            // fields. Keep both lists in step whenever a camera option is added.
            return new StoreVideoOptions
            {
                AllowCropping = options.AllowCropping,
                CompressionQuality = options.CompressionQuality,
                CustomPhotoSize = options.CustomPhotoSize,
                DefaultCamera = (CameraDevice)options.DefaultCamera,
                Directory = options.Directory,
                Location = LocationConverter.ConvertForPluginMedia(options.Location),
                MaxWidthHeight = options.MaxWidthHeight,
                ModalPresentationStyle = (MediaPickerModalPresentationStyle)options.ModalPresentationStyle,
                Name = options.Name,
                OverlayViewProvider = options.OverlayViewProvider,
                PhotoSize = (PhotoSize)options.PhotoSize,
                RotateImage = options.RotateImage,
                SaveMetaData = options.SaveMetaData,
                SaveToAlbum = options.SaveToAlbum,
                DesiredLength = options.DesiredLength,
                DesiredSize = options.DesiredSize,
                Quality = (VideoQuality)options.Quality
            };
        }
    }
}
