using WelveFen.DeviceServices.Models;
using System.Threading.Tasks;

namespace WelveFen.DeviceServices.Interfaces
{
    /// <summary>
    /// Both calls return a PermissionStatus rather than a bool. According to the enum notes,
    /// Android reports refusal as Unknown, so checking only for Denied misses it there.
    /// </summary>
    public interface IPermissionService
    {
        /// <summary>
        /// Check specific permission status.
        /// </summary>
        /// <param name="permission">Permission to check.</param>
        /// <returns>Returns PermissionStatus of the permission.</returns>
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        /// <summary>
        /// Request specific Permission and return the status.
        /// </summary>
        /// <remarks>
        /// Only a few permissions on iOS let you request them using this method. See each specific permission to know
        /// if the RequestPermissionAsync method does something depending on its implementation on both platform.
        /// </remarks>
        /// <param name="permission">The Permission to check</param>
        /// <returns>Task that returns the status of the permission</returns>
        Task<PermissionStatus> RequestPermissionAsync(Permission permission);
    }
}
