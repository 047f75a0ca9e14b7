namespace WelveFen.DeviceServices.Models
{
    /// <summary>
    /// Options for managing multi image select bar display
    /// </summary>
    /// <remarks>
    /// App based media picker uses the default option (no other option has been implemented yet).
    /// </remarks>
    public enum MultiPickerBarStyle
    {
        /// <summary>
        /// Black and BlackOpaque are both 1, so they compare equal and cannot be told apart.
        /// </summary>
        Default = 0,
        Black = 1,
        BlackOpaque = 1,
        BlackTranslucent = 2,
    }
}
