/*
 * Turns the library's own location model into the Plugin.Media Location type, field by field, so
 * camera options can carry position data to the plugin.
 */
using Plugin.Media.Abstractions;

namespace WelveFen.DeviceServices.Converters
{
    class LocationConverter
    {
        public static Location ConvertForPluginMedia(Models.Location location)
        {
            // Null in gives null out, so options without a location pass through.
            if (location is null)
            {
                return null;
            }

            return new Location
            {
                Altitude = location.Altitude,
                Direction = location.Direction,
                HorizontalAccuracy = location.HorizontalAccuracy,
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Speed = location.Speed,
                Timestamp = location.Timestamp
            };
        }
    }
}
