using WelveFen.RALSAVO.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSummaryPage : ContentPage
    {
        public PaymentSummaryPage()
        {
            // Builds the layout from compiled XAML; named elements stay null until then.
            this.InitializeComponent();
        }

    }
}
