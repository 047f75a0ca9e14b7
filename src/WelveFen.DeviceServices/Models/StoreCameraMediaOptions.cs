/*
 * Camera capture settings layered on the base store options: cropping, album saving, which camera
 * to open, a location, an overlay factory, and the same size, quality, rotation and metadata
 * fields as the gallery options, with the same defaults (100, 100, on, on).
 */
using System;

namespace WelveFen.DeviceServices.Models
{
    /// <summary>
    /// Options for taking a photo or video with the camera.
    /// </summary>
    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public StoreCameraMediaOptions() { }

        /// <summary>
        /// Nullable, so null means cropping was left unset, which is distinct from an explicit
        /// false.
        /// </summary>
        public bool? AllowCropping { get; set; }

        public bool SaveToAlbum { get; set; }

        public CameraDevice DefaultCamera { get; set; }

        public PhotoSize PhotoSize { get; set; }

        public int CustomPhotoSize { get; set; } = 100;

        public int? MaxWidthHeight { get; set; }

        public int CompressionQuality { get; set; } = 100;

        public bool RotateImage { get; set; } = true;

        public bool SaveMetaData { get; set; } = true;

        public Location Location { get; set; }

        public Func<object> OverlayViewProvider { get; set; }

        public MediaPickerModalPresentationStyle ModalPresentationStyle { get; set; }
    }
}
