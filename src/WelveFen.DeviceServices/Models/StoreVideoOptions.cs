using System;

namespace WelveFen.DeviceServices.Models
{
    ///<summary>
    ///Options allow to set:
    ///    - Directory: Picture/video will be saved in albums with this name (Android)
    ///    - Name: The name of the picture/video saved on Android/iOS
    ///    - Location: location data for the picture/video (iOS)
    ///    - AllowCropping: Allow picture cropping (iOS)
    ///    - PhotoSize: A number between 1-100 representing the compression %
    ///    - CustomPhotoSize: A number between 1-100 representing the compression percent if you decide to use a custom size
    ///    - MaxWidthHeight: If greater than 0, picture/video will be resized with respect to its aspect ratio
    ///    - DefaultCamera: Rear(default) or Forward camera lens
    ///    - SaveMetaData: Android only: Save data about exif data to Gallery
    ///    - RotateImage: Android only: Rotate picture w.r.t to exif rotation (not so necessary)
    ///    - Quality: video quality
    ///    - DesiredLength: time length of the video
    ///    - DesiredSize: video file size in bytes: Android only
    ///</summary>
    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        /// <summary>
        /// Unless the caller overrides them, video defaults to High quality and a ten minute length
        /// instead of the enum's zero values.
        /// </summary>
        public StoreVideoOptions()
        {
            Quality = VideoQuality.High;
            DesiredLength = TimeSpan.FromMinutes(10);
        }

        public TimeSpan DesiredLength { get; set; }

        public VideoQuality Quality { get; set; }

        /// <summary>
        /// The size is in bytes and stays 0 unless set, because the constructor leaves it
        /// untouched.
        /// </summary>
        public long DesiredSize { get; set; }
    }
}
