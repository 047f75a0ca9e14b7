namespace WelveFen.DeviceServices.Models
{
    /// <summary>
    /// Device permissions the app can check and request.
    /// </summary>
    public enum Permission
    {
        Unknown,
        Camera,
        Photos,
        Storage
    }
}
