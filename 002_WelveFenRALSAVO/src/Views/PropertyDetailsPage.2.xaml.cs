using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropertyDetailsPage : ContentPage
    {
    }
}
