/*
 * Login page code-behind that toggles a slide-in menu over a dimmed backdrop, using the login
 * label's visibility as the open or closed state.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            // The backdrop starts hidden to match the closed-menu state.
            boxViewBackgroud.IsVisible = false;
        }

        private async void ShowOrHideMenu(object sender, System.EventArgs e)
        {
            // A visible label means the menu is closed, so this branch opens it.
            if (labelLoginMenu.IsVisible)
            {
                labelLoginMenu.IsVisible = false;
                boxViewBackgroud.IsVisible = true;
                await boxViewBackgroud.FadeTo(0.8, 200, Easing.SinIn);
                await pancakeViewMenu.TranslateTo(0, 0, 400, Easing.SinIn);
            }
            else
            {
                labelLoginMenu.IsVisible = true;
                await pancakeViewMenu.TranslateTo(0, 500, 550, Easing.SinOut);
                await boxViewBackgroud.FadeTo(0, 200, Easing.SinOut);
                // The backdrop is hidden only after its fade to zero finishes, so the fade stays
                // visible.
                boxViewBackgroud.IsVisible = false;
            }
        }

    }
}
