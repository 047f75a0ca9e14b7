/*
 * Code-behind for a Xamarin.Forms content page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnlineRequestsPage : ContentPage
    {
        public OnlineRequestsPage()
        {
            // Loads the XAML-declared elements, so they exist only after this call returns.
            InitializeComponent();
        }
    }
}
