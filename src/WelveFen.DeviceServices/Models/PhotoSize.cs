/*
 * Size choice, cast by integer to the plugin's PhotoSize in converters.
 */
namespace WelveFen.DeviceServices.Models
{
    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full,
        Custom,
        MaxWidthHeight
    }
}
