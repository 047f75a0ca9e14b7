using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ISalesOfficeService
    {
        Task<IEnumerable<SalesOffice>> GetAsync();
        Task<IEnumerable<SalesOffice>> GetBySaleCountryAsync(string salesCountryCode);
        Task<IEnumerable<SalesCountry>> GetSalesCountryAsync();
    }
}
