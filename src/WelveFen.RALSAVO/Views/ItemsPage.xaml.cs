using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsPage : ContentPage
    {
        /// <summary>
        /// Picking an item sets the view model's SelectedItem, which opens the item's detail page.
        /// </summary>
        public ItemsPage()
        {
            InitializeComponent();
        }
    }
}
