/*
 * A list cell whose content is defined in its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InventoryUnitView : ViewCell
    {
        public InventoryUnitView()
        {
            // Builds the cell's XAML-defined content; without this call the cell would stay empty.
            InitializeComponent();
        }
    }
}
