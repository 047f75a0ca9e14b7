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
		// The timer stops once the page is out of sight and starts again when it is back.
		bool _hidden, _rotating = true;
		protected override void OnAppearing() {
			base.OnAppearing();
			_hidden = false;
			if (!_rotating) {
				_rotating = true;
				Device.StartTimer(TimeSpan.FromSeconds(5), ShowNextBanner);
			}
		}
		protected override void OnDisappearing() {
			base.OnDisappearing();
			_hidden = true;
		}
		bool ShowNextBanner() {
			if (_hidden)
				return _rotating = false;
			// After the last banner, wrap back to the first one.
			carouselView1.ScrollTo(indicator1.Position == indicator1.Count - 1 ? 0 : indicator1.Position + 1);
			// Returning true keeps the timer repeating while the page is shown.
			return true;
		}
	}
}
