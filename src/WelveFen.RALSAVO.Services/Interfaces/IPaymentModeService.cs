/*
 * Declares no members, so implementers owe nothing.
 */
namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IPaymentModeService
    {
    }
}
