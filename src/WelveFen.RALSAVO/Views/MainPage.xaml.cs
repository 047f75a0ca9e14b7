/*
 * Tabbed main page whose constructor only loads its XAML-defined layout.
 */
using Xamarin.Forms;

using System.ComponentModel;

namespace WelveFen.RALSAVO.Views
{
    [DesignTimeVisible(false)]
    public partial class MainPage : TabbedPage
    {
        public MainPage()
        {
            // Must run before any element named in the XAML is accessed.
            InitializeComponent();
        }
    }
}
