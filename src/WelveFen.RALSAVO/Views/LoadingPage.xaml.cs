using WelveFen.RALSAVO.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
        /// <summary>
        /// The semi-transparent overlay that ILoadingPageService puts over the current page while it is busy;
        /// Prism autowires its view model from the XAML, which points the image at the animation.
        /// </summary>
        public LoadingPage()
        {
            InitializeComponent();
            ((LoadingPageViewModel)BindingContext).LoadingAnimation();
        }
    }
}
