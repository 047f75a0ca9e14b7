/*
 * Xamarin.Forms page with XAML compiled at build time, constructed without any parameters.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookAnAppointmentPage : ContentPage
    {
        public BookAnAppointmentPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
