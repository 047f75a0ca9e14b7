using WelveFen.DeviceServices.Interfaces;
using WelveFen.DeviceServices.Models;
using Plugin.Permissions;
using System.Threading.Tasks;

namespace WelveFen.DeviceServices
{
    /// <summary>
    /// Permission service: asks the device, whose permissions and statuses have the same order
    /// as the app's.
    /// </summary>
    public class PermissionService : IPermissionService
    {
        public async Task<Models.PermissionStatus> CheckPermissionStatusAsync(Models.Permission permission)
        {
            return (Models.PermissionStatus)await CrossPermissions.Current.CheckPermissionStatusAsync((Plugin.Permissions.Permission)permission);
        }

        public async Task<Models.PermissionStatus> RequestPermissionAsync(Models.Permission permission)
        {
            return (Models.PermissionStatus)await CrossPermissions.Current.RequestPermissionAsync((Plugin.Permissions.Permission)permission);
        }
    }
}
