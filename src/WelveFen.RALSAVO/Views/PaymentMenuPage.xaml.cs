/*
 * Code-behind whose only job is loading the page's build-time-compiled XAML layout.
 */
using WelveFen.RALSAVO.ViewModels;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PaymentMenuPage
	{
		public PaymentMenuPage()
		{
			// Controls named in the XAML stay null until this runs.
			InitializeComponent();
		}
	}
}
