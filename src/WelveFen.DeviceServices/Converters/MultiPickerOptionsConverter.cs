/*
 * Copies multi-picker settings from the library's model into the Plugin.Media MultiPickerOptions
 * type used when picking several photos; null input yields null.
 */
using Plugin.Media.Abstractions;

namespace WelveFen.DeviceServices.Converters
{
    public class MultiPickerOptionsConverter
    {
        internal static MultiPickerOptions ConvertForPluginMedia(Models.MultiPickerOptions options)
        {
            if (options is null)
            {
                return null;
            }

            // The bar style is cast by integer value, so Black and BlackOpaque, both 1, reach the
            // plugin as the same value.
            return new MultiPickerOptions
            {
                AlbumSelectTitle = options.AlbumSelectTitle,
                BackButtonTitle = options.BackButtonTitle,
                BarStyle = (MultiPickerBarStyle)options.BarStyle,
                DoneButtonTitle = options.DoneButtonTitle,
                LoadingTitle = options.LoadingTitle,
                MaximumImagesCount = options.MaximumImagesCount,
                PathToOverlay = options.PathToOverlay,
                PhotoSelectTitle = options.PhotoSelectTitle
            };
        }
    }
}
