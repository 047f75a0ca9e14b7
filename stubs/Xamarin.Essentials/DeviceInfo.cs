// Stand-in for the Xamarin.Essentials package: DeviceInfo.Platform (always Android) and DevicePlatform.
namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public enum DevicePlatform
    {
        Android,
        iOS
    }
}
