using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSummaryPage : ContentPage
    {
        public PaymentSummaryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handlers must return void, so this handler is async void.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Pops this page, so it must have been pushed on a navigation stack.
            await Navigation.PopAsync();
        }
    }
}
