/*
 * Declares no members, so any class can implement it as is.
 */
namespace WelveFen.RALSAVO.Services.Interfaces
{
    public interface IFinancingSchemeService
    {
    }
}
