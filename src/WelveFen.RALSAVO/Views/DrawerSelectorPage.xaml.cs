/*
 * Code-behind for a XAML-compiled page whose tap handler moves input focus to the SearchKey
 * control.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawerSelectorPage : ContentPage
    {
        public DrawerSelectorPage()
        {
            // Builds the page's controls from its XAML; SearchKey stays null until this runs.
            InitializeComponent();
        }

        void Handle_Tapped(object sender, System.EventArgs e)
        {
            SearchKey.Focus();
        }
    }
}
