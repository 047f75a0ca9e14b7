using WelveFen.RALSAVO.Assets.Languages;
using WelveFen.RALSAVO.Services.Models;
using DryIoc;
using System.Linq.Dynamic.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdcPage : ContentPage
    {
        public PdcPage()
        {
            // Builds the page from its compiled markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
