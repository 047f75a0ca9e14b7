/*
 * Admin-side contract: recording that an admin acts as another user, and fetching customer
 * accounts one page at a time, filtered by a search term, for a requesting username.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IAdminService
    {
        Task LogImpersonatedUserAsync(LogImpersonatedUserRequest request);
        Task<IEnumerable<AccountInfo>> GetCustomersInfoByPageAsync(int pageNumber, int pageSize, string search, string username);
    }
}
