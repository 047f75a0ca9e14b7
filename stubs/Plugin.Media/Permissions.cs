// Stand-in for the device's permission prompts (the Plugin.Permissions package that camera and
// gallery access go through): a permission is Unknown until asked; asking grants it unless
// PHONE_REFUSED_PERMISSIONS (comma-separated names, e.g. "Camera,Photos") or Refused says the
// user refuses it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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
        private static ISet<Permission> refused;

        public static CrossPermissions Current { get; } = new CrossPermissions();

        public static ISet<Permission> Refused
        {
            get
            {
                return refused ?? new HashSet<Permission>((Environment.GetEnvironmentVariable("PHONE_REFUSED_PERMISSIONS") ?? "")
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(name => (Permission)Enum.Parse(typeof(Permission), name.Trim(), true)));
            }
            set { refused = value; }
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(answers.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
        }

        public Task<PermissionStatus> RequestPermissionAsync(Permission permission)
        {
            var status = Refused.Contains(permission) ? PermissionStatus.Denied : PermissionStatus.Granted;
            answers[permission] = status;
            Console.WriteLine($"[permissions] {permission}: {status}");
            return Task.FromResult(status);
        }
    }
}
