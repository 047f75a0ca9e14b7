/*
 * Xamarin.Forms page whose layout is defined in its XAML, compiled at build time and hidden from
 * design-time toolboxes.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(false)]
    public partial class ItemDetailPage : ContentPage
    {
        public ItemDetailPage()
        {
            // Builds the XAML-declared layout; named elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
