/*
 * Plain settable values with no validation; defaults are a custom size of 100, compression quality
 * 100, rotation and metadata keeping on, and no width or height cap, since MaxWidthHeight starts
 * null.
 */
namespace WelveFen.DeviceServices.Models
{
    /// <summary>
    /// Options for picking a photo from the gallery.
    /// </summary>
    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }

        public int CustomPhotoSize { get; set; } = 100;

        public int? MaxWidthHeight { get; set; }

        public int CompressionQuality { get; set; } = 100;

        public bool RotateImage { get; set; } = true;

        public bool SaveMetaData { get; set; } = true;

        public MediaPickerModalPresentationStyle ModalPresentationStyle { get; set; }
    }
}
