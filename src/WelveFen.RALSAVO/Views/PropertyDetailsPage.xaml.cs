/*
 * Page code-behind that builds its XAML layout and pops itself off the navigation stack when a tap
 * is handled.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropertyDetailsPage : ContentPage
    {
        public PropertyDetailsPage()       
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler is async void to fit the event-handler signature while still awaiting the
        /// pop.
        /// </summary>
        async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
