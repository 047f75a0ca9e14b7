/*
 * Video quality levels; StoreVideoOptions defaults to High.
 */
namespace WelveFen.DeviceServices.Models
{
    public enum VideoQuality
    {
        Low,
        Medium,
        High
    }
}
