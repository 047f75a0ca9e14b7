namespace WelveFen.RALSAVO.ViewServices
{
    /// <summary>
    /// Shows and hides the loading overlay over whatever page is current.
    /// </summary>
    public interface ILoadingPageService
    {
        void ShowLoadingPage();

        void HideLoadingPage();
    }
}
