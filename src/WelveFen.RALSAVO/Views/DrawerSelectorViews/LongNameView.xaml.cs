/*
 * A list cell whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views.DrawerSelectorViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LongNameView : ViewCell
    {
        public LongNameView()
        {
            // Builds the cell's controls from that XAML.
            InitializeComponent();
        }
    }
}
