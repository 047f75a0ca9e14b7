/*
 * Code-behind for a Xamarin.Forms page whose controls come from its paired XAML markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [DesignTimeVisible(false)]
    public partial class NewItemPage : ContentPage
    {
        public NewItemPage()
        {
            // Builds the controls declared in XAML; code that uses them must come after this call.
            InitializeComponent();
        }
    }
}
