/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class RemittanceAdvicePage : ContentPage {
        public RemittanceAdvicePage() {
            // Builds the controls declared in XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
