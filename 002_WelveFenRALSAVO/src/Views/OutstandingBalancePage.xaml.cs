namespace WelveFen.RALSAVO.Views
{
	using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutstandingBalancePage : ContentPage
    {
        public OutstandingBalancePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Async void is required by the tap event signature.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Only works when this page was pushed onto a navigation stack.
            await this.Navigation.PopAsync();
        }
    }
}
