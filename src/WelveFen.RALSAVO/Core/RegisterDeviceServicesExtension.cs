/*
 * Adds the device library's permission, gallery and camera services to the Prism container as
 * transient registrations, so each resolve builds a new instance.
 */
using WelveFen.DeviceServices;
using WelveFen.DeviceServices.Interfaces;
using Prism.Ioc;

namespace WelveFen.RALSAVO.Core
{
    public static class RegisterDeviceServicesExtension
    {
        public static void RegisterDeviceServices(this IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<IPermissionService, PermissionService>();
            containerRegistry.Register<IGalleryService, GalleryService>();
            containerRegistry.Register<ICameraService, CameraService>();
        }
    }
}
