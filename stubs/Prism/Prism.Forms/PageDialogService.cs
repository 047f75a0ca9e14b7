// Stand-in for Prism's page dialog service (Prism.Services; package not served here): alerts are
// shown through the app's current page (PageUtilities.GetCurrentPage) and its own DisplayAlert.
using System;
using System.Threading.Tasks;
using Prism.Common;
using Xamarin.Forms;

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
    }

    internal class PageDialogService : IPageDialogService
    {
        readonly Application _app;

        public PageDialogService(Application app)
        {
            _app = app;
        }

        public Task DisplayAlertAsync(string title, string message, string cancelButton)
        {
            Page page = PageUtilities.GetCurrentPage(_app.MainPage)
                ?? throw new InvalidOperationException("No page to show the alert on.");
            return page.DisplayAlert(title, message, cancelButton);
        }
    }
}
