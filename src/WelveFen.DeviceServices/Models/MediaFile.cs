/*
 * Result holder with a file path and an album path, both strings.
 */
namespace WelveFen.DeviceServices.Models
{
    public class MediaFile
    {
        public string Path { get; set; }

        public string AlbumPath { get; set; }
    }
}
