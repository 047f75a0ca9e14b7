/*
 * Fetches login resources and one user's banners; LoadIconsAsync returns no data, and IconsUrl
 * offers icon URLs through a getter only.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IResourcesService
    {
        IconsModel IconsUrl { get; }
        Task<LoginResourcesModel> GetLoginResoursesAsync();
        Task<IEnumerable<BannerModel>> GetBannerAsync(string userName);
        Task LoadIconsAsync();
    }
}
