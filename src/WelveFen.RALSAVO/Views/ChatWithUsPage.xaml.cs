/*
 * Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatWithUsPage : ContentPage
    {
        public ChatWithUsPage()
        {
            // Builds the controls declared in XAML; they stay null until this runs.
            InitializeComponent();
        }
    }
}
