using System.Collections.Generic;
using System.Linq;
using WelveFen.RALSAVO.Views;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.ViewServices
{
    /// <summary>
    /// Puts LoadingPage on top as a modal page and takes it off again. It goes through Xamarin.Forms
    /// directly, not the navigation service, so the page underneath is not told it was left. The page is
    /// made once, the first time it shows, and that same page is pushed each later time.
    /// </summary>
    public class LoadingPageService : ILoadingPageService
    {
        private LoadingPage _loadingPage;

        private static bool IsShown => Application.Current?.MainPage?.Navigation.ModalStack.LastOrDefault() is LoadingPage;

        public void ShowLoadingPage()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Application.Current?.MainPage == null || IsShown)
                    return;
                try
                {
                    _loadingPage ??= new LoadingPage();
                }
                catch (KeyNotFoundException)
                {
                    // The animation's address is read from the stored settings, which sign-out clears
                    // and LoginPage fetches again only after its overlay is due: this wait shows none.
                    return;
                }
                await Application.Current.MainPage.Navigation.PushModalAsync(_loadingPage, false);
            });
        }

        public void HideLoadingPage()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (IsShown)
                    await Application.Current.MainPage.Navigation.PopModalAsync(false);
            });
        }
    }
}
