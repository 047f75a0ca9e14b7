/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time, with
 * no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelveFen.RALSAVO.ViewModels;
using Prism.Navigation;
using Xamarin.Essentials;
using WelveFen.RALSAVO.Services;
using Plugin.FirebaseAnalytics;
using WelveFen.DeviceServices;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentHowsYourPaymentsPage : ContentPage
    {
        public PaymentHowsYourPaymentsPage()
        {
            // Without this call the controls declared in the XAML are never created.
            InitializeComponent ();
        }
    }
}
