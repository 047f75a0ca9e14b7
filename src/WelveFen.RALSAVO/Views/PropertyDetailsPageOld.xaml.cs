/*
 * Code-behind for a XAML-defined Xamarin.Forms page, adding no logic beyond loading its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropertyDetailsPageOld : ContentPage
    {
        public PropertyDetailsPageOld ()
        {
            // Builds the XAML controls; fields for named elements stay null until this runs.
            InitializeComponent ();
        }
    }
}
