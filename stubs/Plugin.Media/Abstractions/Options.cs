// Stand-in for the Xam.Plugin.Media package: the option types the app fills in. Only Directory,
// Name, SaveToAlbum and MaximumImagesCount change what the stand-in does; the rest are kept as given.
using System;

namespace Plugin.Media.Abstractions
{
    public class StoreMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Cropping, compression, resizing, rotation, metadata and camera choice change nothing in this
    /// stub's blank PNG, whereas Xam.Plugin.Media applies them to the photo it takes.
    /// </summary>
    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public bool? AllowCropping { get; set; }

        public int CompressionQuality { get; set; } = 100;

        public int CustomPhotoSize { get; set; } = 100;

        public CameraDevice DefaultCamera { get; set; }

        public Location Location { get; set; }

        public int? MaxWidthHeight { get; set; }

        public MediaPickerModalPresentationStyle ModalPresentationStyle { get; set; }

        public Func<object> OverlayViewProvider { get; set; }

        public PhotoSize PhotoSize { get; set; }

        public bool RotateImage { get; set; } = true;

        public bool SaveMetaData { get; set; } = true;

        public bool SaveToAlbum { get; set; }
    }

    /// <summary>
    /// DesiredLength, DesiredSize and Quality are ignored by this stub's blank MP4, whereas
    /// Xam.Plugin.Media passes them to the platform's video recorder.
    /// </summary>
    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public TimeSpan DesiredLength { get; set; } = TimeSpan.FromMinutes(10);

        public long DesiredSize { get; set; }

        public VideoQuality Quality { get; set; } = VideoQuality.High;
    }

    public class PickMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;

        public int CustomPhotoSize { get; set; } = 100;

        public int? MaxWidthHeight { get; set; }

        public MediaPickerModalPresentationStyle ModalPresentationStyle { get; set; }

        public PhotoSize PhotoSize { get; set; }

        public bool RotateImage { get; set; } = true;

        public bool SaveMetaData { get; set; } = true;
    }

    public class MultiPickerOptions
    {
        public string AlbumSelectTitle { get; set; }

        public string BackButtonTitle { get; set; }

        public MultiPickerBarStyle BarStyle { get; set; }

        public string DoneButtonTitle { get; set; }

        public string LoadingTitle { get; set; }

        /// <summary>At most this many photos are picked; 0 or less means no limit.</summary>
        public int MaximumImagesCount { get; set; }

        public string PathToOverlay { get; set; }

        public string PhotoSelectTitle { get; set; }
    }

    public class Location
    {
        public double Altitude { get; set; }

        public double Direction { get; set; }

        public double HorizontalAccuracy { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Speed { get; set; }

        public DateTimeOffset Timestamp { get; set; }
    }

    public enum CameraDevice
    {
        Rear,
        Front
    }

    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full,
        Custom,
        MaxWidthHeight
    }

    public enum VideoQuality
    {
        Low,
        Medium,
        High
    }

    public enum MediaPickerModalPresentationStyle
    {
        FullScreen,
        OverFullScreen
    }

    public enum MultiPickerBarStyle
    {
        Default = 0,
        Black = 1,
        BlackOpaque = 1,
        BlackTranslucent = 2
    }
}
