using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnitHoldingUnitInfoPage : ContentPage
    {
        /// <summary>
        /// Shows the unit its view model loads from the ReferenceObject it is opened with.
        /// </summary>
        public UnitHoldingUnitInfoPage()
        {
            InitializeComponent();
        }
    }
}
