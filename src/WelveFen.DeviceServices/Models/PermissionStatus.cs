namespace WelveFen.DeviceServices.Models
{
    /// <summary>
    /// Member order fixes the numeric values: Denied is 0, Disabled 1, Granted 2, Restricted 3,
    /// Unknown 4. A default or uninitialized status therefore reads as Denied, not Unknown.
    /// Inserting or reordering members shifts the values after them, which matters wherever
    /// statuses are stored or cast as numbers. According to the notes below, Android's
    /// Permission.Denied maps to Unknown here rather than Denied.
    /// </summary>
    public enum PermissionStatus
    {
        /// <summary>
        /// Permission has been denied by the user.
        /// If the permission is CalendarRead or CalendarWrite, the app doesn't have permission to
        /// access the calendar(s). If it manage to have access to the system calendar and you still get
        /// this status, means that the user has denied that specific calendar.
        /// </summary>
        // Android - No duplicate of this as there is no way to retrieve a denied status
        // iOS     - PHAuthorizationStatus.Denied, AVAuthorizationStatus.Denied, ABAuthorizationStatus.Denied
        //         - CLAuthorizationStatus.Denied, CTCellularDataRestrictedState.RestrictedStateUnknown, CMAuthorizationStatus.Denied
        //         - MPMediaLibraryAuthorizationStatus.Denied
        Denied,

        /// <summary>
        /// The user device doesn't support a specific Permission e.g. Gyroscope, Barometer  etc
        /// </summary>
        // Android - android.content.pm Built-in permissions
        // iOS     - not supported - N/A
        Disabled,

        /// <summary>
        /// Permission has been granted  by the user.
        /// </summary>
        // Android - Permission.Granted
        // iOS     - PHAuthorizationStatus.Authorized, AVAuthorizationStatus.Authorized
        //         - ABAuthorizationStatus.Authorized, CLAuthorizationStatus.AuthorizedAlways
        //         - CTCellularDataRestrictedState.RestrictedStateUnknown, MPMediaLibraryAuthorizationStatus.Authorized
        Granted,

        /// <summary>
        /// The permission is granted to the app by the system. On iOS it can be access
        /// with the CheckStatus but the PermissionService doesn't return a granted status.
        /// </summary>
        // Android  - N/A
        // iOS      - CTCellularDataRestrictedState.Restricted, CMAuthorizationStatus.Restricted
        Restricted,

        /// <summary>
        /// The user has not granted nor denied the explicit permission yet.
        /// </summary>
        // Android - Permission.Denied
        // iOS     - PHAuthorizationStatus.NotDetermined, AVAuthorizationStatus.NotDetermined
        //         - ABAuthorizationStatus.NotDetermined, CLAuthorizationStatus.NotDetermined
        //         - CMAuthorizationStatus.NotDetermined, MPMediaLibraryAuthorizationStatus.NotDetermined
        Unknown
    }
}
