/*
 * Code-behind for a compiled XAML page whose constructor only loads the markup through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountStatusPage : ContentPage
    {
        public AccountStatusPage()
        {
            InitializeComponent();
        }
    }
}
