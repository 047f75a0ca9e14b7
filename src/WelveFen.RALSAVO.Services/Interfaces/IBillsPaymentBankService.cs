/*
 * A marker interface that declares no members.
 */
namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IBillsPaymentBankService
    {
    }
}
