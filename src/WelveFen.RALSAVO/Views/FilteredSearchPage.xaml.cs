using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilteredSearchPage : ContentPage
    {
        /// <summary>
        /// Each level's button opens its picker and then shows the name picked; Generate lists the
        /// available units for the levels chosen.
        /// </summary>
        public FilteredSearchPage()
        {
            InitializeComponent();
        }
    }
}
