/*
 * Tabbed Xamarin.Forms page whose content is declared in its paired XAML markup.
 */
using System.ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace WelveFen.RALSAVO.Views
{
    [DesignTimeVisible(false)]
    public partial class PropertyMenuPage : Xamarin.Forms.TabbedPage
    {
        public PropertyMenuPage()
        {
            // Builds the XAML-declared children; they do not exist before this returns.
            InitializeComponent();
        }
    }
}
