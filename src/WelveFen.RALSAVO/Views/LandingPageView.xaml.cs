/*
 * Xamarin.Forms page whose layout comes from XAML markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPageView : ContentPage
    {
        public LandingPageView()
        {
            // Builds the controls defined in XAML, so it must run before they are used.
            InitializeComponent();
        }
    }
}
