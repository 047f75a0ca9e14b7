/*
 * Fetches one set of contact details asynchronously, taking no arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IFLIContactInfoService
    {
        Task<LANVENOContactInfo> GetLANVENOContact();
    }
}
