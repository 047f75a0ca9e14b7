/*
 * Code-behind for a Xamarin.Forms list cell whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableUnitView : ViewCell
    {
        public AvailableUnitView()
        {
            // Builds the cell's content from its XAML.
            InitializeComponent();
        }
    }
}
