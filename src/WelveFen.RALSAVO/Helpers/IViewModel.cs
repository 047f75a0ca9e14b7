namespace WelveFen.RALSAVO.Helpers
{
    /// <summary>
    /// Marks the app's screen models.
    /// </summary>
    public interface IViewModel
    {
    }
}
