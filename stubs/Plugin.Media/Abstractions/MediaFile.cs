// Stand-in for the Xam.Plugin.Media package: a taken or picked file.
namespace Plugin.Media.Abstractions
{
    public class MediaFile
    {
        public MediaFile(string path, string albumPath)
        {
            Path = path;
            AlbumPath = albumPath;
        }

        /// <summary>The app's own copy of the file.</summary>
        public string Path { get; }

        /// <summary>The file in the gallery, or null when the media was not saved there.</summary>
        public string AlbumPath { get; }
    }
}
