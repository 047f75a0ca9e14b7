namespace WelveFen.RALSAVO.Services.Models
{
    /// <summary>
    /// The buyer on a unit holding: the same profile as the account.
    /// </summary>
    public class Customer : AccountInfo
    {
    }
}
