// Stand-in for Plugin.Permissions (CrossPermissions.Current, IPermissions): only the members this app
// calls. The phone stand-in (stubs/Android) installs the implementation in CrossPermissions.Implementation.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Unknown, Location }

    public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);
        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        /// <summary>Set by the platform side at start.</summary>
        public static IPermissions Implementation { get; set; }

        public static IPermissions Current =>
            Implementation ?? throw new NotImplementedException("Plugin.Permissions: no platform implementation installed");
    }
}
