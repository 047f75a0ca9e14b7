/*
 * Backs a Xamarin.Forms content page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequiredDocumentsPage : ContentPage
    {
        public RequiredDocumentsPage()
        {
            // Builds the page's content from its XAML and must run before the page is shown.
            InitializeComponent();
        }
    }
}
