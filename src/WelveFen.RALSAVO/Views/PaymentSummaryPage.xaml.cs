/*
 * Builds a page that lists payments. The list's row template is built in code rather than XAML:
 * each row is a horizontal strip of six fixed-width colored cells, and each cell is a frame
 * holding a label bound to one payment field. Styles and the amount converter are looked up first
 * in the page's resources and then in the application's. Tapping pops the page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelveFen.RALSAVO.ViewModels;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSummaryPage : ContentPage
    {
        public PaymentSummaryPage()
        {
            InitializeComponent();
            // This assignment must come after InitializeComponent, because paymentList only exists
            // once the XAML has loaded.
            paymentList.ItemTemplate = CreatePaymentRowTemplate();
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

		private DataTemplate CreatePaymentRowTemplate ()
		{
			return new DataTemplate (() =>
			{
				var row = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					Spacing = 0,
					Margin = new Thickness (0),
					Padding = new Thickness (0)
				};

				row.Children.Add (CreateCell (0, Color.Red, new Binding ("PaymentForm"), TextAlignment.Start));
				row.Children.Add (CreateCell (1, Color.Orange, new Binding ("ORNumber"), TextAlignment.Center));
				// The amount goes through the converter with the parameter "#,##0.00", and the
				// converter's output is then placed into "₱ {0}".
				row.Children.Add (CreateCell (2, Color.Pink,
					new Binding ("ORAmount",
						converter: (IValueConverter)FindResource ("AmountDisplayConverter"),
						converterParameter: "#,##0.00",
						stringFormat: "₱ {0}"),
					TextAlignment.Center));
				// These three cells reuse columns 0–2 and the same colors, so each row shows two
				// groups of three fields.
				row.Children.Add (CreateCell (0, Color.Red, new Binding ("ORDate", stringFormat: "{0:MM/dd/yyyy}"), TextAlignment.Start));
				row.Children.Add (CreateCell (1, Color.Orange, new Binding ("TransactionDate", stringFormat: "{0:MM/dd/yyyy}"), TextAlignment.Center));
				row.Children.Add (CreateCell (2, Color.Pink, new Binding ("PaymentStatus"), TextAlignment.Center));

				return row;
			});
		}

		private StackLayout CreateCell (int column, Color backgroundColor, Binding textBinding, TextAlignment alignment)
		{
			var cell = new StackLayout
			{
				WidthRequest = 140,
				Margin = new Thickness (0),
				BackgroundColor = backgroundColor
			};
			// Each cell takes its row from the item's GridRow property, while its column is fixed
			// per cell.
			cell.SetBinding (Grid.RowProperty, "GridRow");
			Grid.SetColumn (cell, column);

			var frame = new Frame
			{
				Style = (Style)FindResource ("GridStyle")
			};

			var label = new Label
			{
				HorizontalTextAlignment = alignment
			};
			label.SetBinding (Label.TextProperty, textBinding);
			label.Style = (Style)FindResource ("GridValueStyle");

			frame.Content = label;
			cell.Children.Add (frame);
			return cell;
		}

		private object FindResource (string key)
		{
			// Page resources win over application resources, and a key found in neither returns
			// null.
			if (Resources != null && Resources.TryGetValue (key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null
				&& Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}
    }
}
