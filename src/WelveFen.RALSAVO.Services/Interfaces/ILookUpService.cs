/*
 * Fetches the selectable secret questions as value-text pairs for lookup lists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Responses;

namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface ILookUpService
    {
        Task<IEnumerable<ValueText>> GetSecretQuestions();
    }
}
