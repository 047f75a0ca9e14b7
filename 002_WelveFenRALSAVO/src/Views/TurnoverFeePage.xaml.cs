using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class TurnoverFeePage : ContentPage
    {
        public TurnoverFeePage()
        {
            // Builds the XAML-defined controls; the tap handler is wired there.
            InitializeComponent();
        }

        /// <summary>
        /// async void is required to match the tap event signature; exceptions from PopAsync are
        /// not observed by the caller.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
