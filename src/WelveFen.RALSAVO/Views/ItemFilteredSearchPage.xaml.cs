/*
 * Page code-behind that loads its compiled XAML layout and, on a tap, moves input focus to the
 * SearchKey element.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemFilteredSearchPage : ContentPage
    {
        public ItemFilteredSearchPage()
        {
            // SearchKey is assigned here, so it is null until this call completes.
            InitializeComponent();
        }
        void Handle_Tapped(object sender, System.EventArgs e)
        {
            SearchKey.Focus();
        }
    }
}
