/*
 * Plain settable values with no checks of their own; only the image cap has a default, 10, so a
 * caller that never sets it allows up to ten picks, and every title or path left unset stays null.
 */
namespace WelveFen.DeviceServices.Models
{
    /// <summary>
    /// Titles and limits of the multi-photo picker.
    /// </summary>
    public class MultiPickerOptions
    {
        public int MaximumImagesCount { get; set; } = 10;

        public MultiPickerBarStyle BarStyle { get; set; }

        public string AlbumSelectTitle { get; set; }

        public string PhotoSelectTitle { get; set; }

        public string BackButtonTitle { get; set; }

        public string DoneButtonTitle { get; set; }

        public string LoadingTitle { get; set; }

        public string PathToOverlay { get; set; }
    }
}
