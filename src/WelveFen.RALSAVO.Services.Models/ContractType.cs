/*
 * A contract type lookup item that carries only the inherited Code and Name.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    public class ContractType : BaseItemModel
    {
    }
}
