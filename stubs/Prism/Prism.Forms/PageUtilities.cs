// Stand-in for Prism's page helpers (Prism.Common; package not served here).
using System.Linq;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        /// <summary>
        /// The page on top: the last modal page, else the main page; then, through NavigationPages
        /// and TabbedPages, their current page. Null when there is no main page.
        /// </summary>
        public static Page GetCurrentPage(Page mainPage)
        {
            Page page = mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            while (true)
            {
                if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                {
                    page = navigationPage.CurrentPage;
                }
                else if (page is TabbedPage tabbedPage && tabbedPage.CurrentPage != null)
                {
                    page = tabbedPage.CurrentPage;
                }
                else
                {
                    return page;
                }
            }
        }
    }
}
