/*
 * Code-behind for a Xamarin.Forms page whose UI comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TurnoverStatusPage : ContentPage
    {
        public TurnoverStatusPage()
        {
            // Builds the XAML controls; run it before using any named element.
            InitializeComponent();
        }
    }
}
