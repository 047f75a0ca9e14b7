/*
 * Page code-behind whose tap handler pops the navigation stack, returning to the previous page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContractDetailsPage : ContentPage
    {
        public ContractDetailsPage()
        {
            // Builds the XAML-declared layout; must run first so its elements exist.
            InitializeComponent();            
        }

        /// <summary>
        /// async void to fit the event-handler signature.
        /// </summary>
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
