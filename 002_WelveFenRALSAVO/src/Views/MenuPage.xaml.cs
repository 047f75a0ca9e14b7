using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MenuPage : ContentPage {
		public MenuPage() {
			InitializeComponent();
			Device.StartTimer(TimeSpan.FromSeconds(5), ShowNextBanner);

		}
		protected override bool OnBackButtonPressed() {
			return false;
		}
		bool ShowNextBanner() {
			// After the last banner, wrap back to the first one.
			carouselView1.ScrollTo(indicator1.Position == indicator1.Count - 1 ? 0 : indicator1.Position + 1);
			// Returning true keeps the timer repeating.
			return true;
		}
	}
}
