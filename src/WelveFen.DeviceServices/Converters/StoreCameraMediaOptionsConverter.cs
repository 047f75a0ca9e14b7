/*
 * Builds Plugin.Media StoreCameraMediaOptions from the library's camera options for taking photos,
 * copying plain values, casting enums by integer value and handing the nested location to
 * LocationConverter.
 */
using Plugin.Media.Abstractions;

namespace WelveFen.DeviceServices.Converters
{
    public class StoreCameraMediaOptionsConverter
    {
        internal static StoreCameraMediaOptions ConvertForPluginMedia(Models.StoreCameraMediaOptions options)
        {
            if (options is null)
            {
                // A null options object yields null rather than a default set of options.
                return null;
            }

            // Location comes back null when none was given, and DefaultCamera is cast by integer,
            // so Rear and Front rely on matching the plugin's member order.
            return new StoreCameraMediaOptions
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
                SaveToAlbum = options.SaveToAlbum
            };
        }
    }
}
