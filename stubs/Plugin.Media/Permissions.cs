// Stand-in for the device's permission prompts (the Plugin.Permissions package that camera and
// gallery access go through): a permission is Unknown until asked; asking grants it.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Plugin.Permissions
{
    public enum Permission
    {
        Unknown,
        Camera,
        Photos,
        Storage
    }

    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown
    }

    public class CrossPermissions
    {
        private readonly ConcurrentDictionary<Permission, PermissionStatus> answers = new ConcurrentDictionary<Permission, PermissionStatus>();

        public static CrossPermissions Current { get; } = new CrossPermissions();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(answers.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
        }

        public Task<PermissionStatus> RequestPermissionAsync(Permission permission)
        {
            var status = PermissionStatus.Granted;
            answers[permission] = status;
            Console.WriteLine($"[permissions] {permission}: {status}");
            return Task.FromResult(status);
        }
    }
}
