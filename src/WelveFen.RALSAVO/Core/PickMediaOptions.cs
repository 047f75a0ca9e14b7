/*
 * Supplies one lazily built default for the device library's media-picking options.
 */
using WelveFen.DeviceServices.Models;

namespace WelveFen.RALSAVO.Core
{
	public class PickMediaOptions
	{
        private static WelveFen.DeviceServices.Models.PickMediaOptions _default;
        /// <summary>
        /// The full namespace is needed because this class's own name hides the imported type. The
        /// instance is created on first read and then shared, so a caller that changes its
        /// properties changes them for every later caller.
        /// </summary>
        public static WelveFen.DeviceServices.Models.PickMediaOptions Default
        {
            get { return _default ?? (_default = new WelveFen.DeviceServices.Models.PickMediaOptions()
            {
                CompressionQuality = 90,
                MaxWidthHeight = 2080,
                PhotoSize = PhotoSize.Large
            }); }
        }
    }
}
