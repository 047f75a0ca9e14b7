/*
 * Camera lens choice, cast by integer to the plugin's enum in converters.
 */
namespace WelveFen.DeviceServices.Models
{
    public enum CameraDevice
    {
        Rear,
        Front
    }
}
