using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ISellerService
    {
        Task<IEnumerable<Seller>> GetDownlineSellersAsync();
        Task<IEnumerable<SellerPosition>> GetSellerPositionsAsync();
    }
}
