/*
 * Code-behind for a XAML-defined list cell; the constructor only loads its compiled layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SingleItemView : ViewCell
    {
        public SingleItemView()
        {
            InitializeComponent();
        }
    }
}
