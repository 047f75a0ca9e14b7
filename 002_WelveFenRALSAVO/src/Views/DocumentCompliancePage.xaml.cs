namespace WelveFen.RALSAVO.Views
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentCompliancePage : ContentPage
    {
        public DocumentCompliancePage()
        {
            // Loads the XAML markup, which is compiled ahead of time because of the
            // XamlCompilation attribute.
            this.InitializeComponent();
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Pops this page off the navigation stack, bypassing Prism's navigation service; async
            // void, so exceptions surface on the UI thread.
            await this.Navigation.PopAsync();
        }
    }
}
