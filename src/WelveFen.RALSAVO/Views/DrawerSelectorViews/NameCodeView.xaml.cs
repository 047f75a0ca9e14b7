/*
 * Another list cell, also laid out in build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NameCodeView : ViewCell
    {
        public NameCodeView()
        {
            // Creates the cell's controls from its XAML.
            InitializeComponent();
        }
    }
}
