/*
 * Maps the library's gallery pick options onto Plugin.Media PickMediaOptions, copying values
 * directly and casting enums; a null options object yields null.
 */
using Plugin.Media.Abstractions;

namespace WelveFen.DeviceServices.Converters
{
    public class PickMediaOptionsConverter
    {
        internal static PickMediaOptions ConvertForPluginMedia(Models.PickMediaOptions options)
        {
            if (options is null)
            {
                return null;
            }

            // Enum casts go by underlying integer, so the PhotoSize and presentation-style members
            // must keep the same order as the plugin's enums.
            return new PickMediaOptions
            {
                CompressionQuality = options.CompressionQuality,
                CustomPhotoSize = options.CustomPhotoSize,
                MaxWidthHeight = options.MaxWidthHeight,
                ModalPresentationStyle = (MediaPickerModalPresentationStyle)options.ModalPresentationStyle,
                PhotoSize = (PhotoSize)options.PhotoSize,
                RotateImage = options.RotateImage,
                SaveMetaData = options.SaveMetaData
            };
        }
    }
}
