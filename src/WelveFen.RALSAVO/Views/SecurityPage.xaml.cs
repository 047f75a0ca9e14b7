/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace WelveFen.RALSAVO.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SecurityPage : ContentPage {

		public SecurityPage() {
			// Builds the controls declared in XAML; named elements stay null until this runs.
			InitializeComponent();
		}
	}
}
