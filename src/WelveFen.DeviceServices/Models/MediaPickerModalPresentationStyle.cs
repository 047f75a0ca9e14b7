/*
 * Converters cast these values by integer, so member order matters.
 */
namespace WelveFen.DeviceServices.Models
{
    // Based from Plugin.Media.Abstractions
    public enum MediaPickerModalPresentationStyle
    {
        FullScreen,
        OverFullScreen
    }
}
