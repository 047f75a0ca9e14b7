/*
 * Lists a user's properties by username and holds the selected one for other callers to read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IPropertyService
    {
        BuyerPropertyModel SelectedProperty { get; set; }
        Task<IEnumerable<BuyerPropertyModel>> GetProperties(string userName);
    }
}
