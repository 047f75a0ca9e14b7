/*
 * Holds a banner's title, image URL and image link.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class BannerModel
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string ImageLink { get; set; }
    }
}
