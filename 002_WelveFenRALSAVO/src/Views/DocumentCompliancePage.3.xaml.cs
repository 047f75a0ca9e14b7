using Xamarin.Forms;

namespace WelveFen.RALSAVO.Views
{
    public partial class DocumentCompliancePage : ContentPage
    {
        /// <summary>
        /// The row is 200 + 140 + 140 = 480 units wide. Spacing is zero, so the cells sit edge to
        /// edge with no gaps.
        /// </summary>
        const double FIRST_COLUMN_WIDTH = 200d;
        const double COLUMN_WIDTH = 140d;

        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each row that is created, not when this method is called.
            // A missing style key therefore fails only when a row is built.
            return new DataTemplate(() =>
            {
                StackLayout lineWrapper = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0, Margin = new Thickness(0), Padding = new Thickness(0) };

                StackLayout sl1 = new StackLayout() { WidthRequest = FIRST_COLUMN_WIDTH, Margin = new Thickness(0), BackgroundColor = Color.Red };
                sl1.SetBinding(Grid.RowProperty, "GridRow");
                Grid.SetColumn(sl1, 0);
                // The resource indexer throws if "GridValueStyle" is not in the application
                // resources.
                Label lbl1 = new Label() { Style = (Style)Application.Current.Resources["GridValueStyle"], HorizontalTextAlignment = TextAlignment.Start };
                lbl1.SetBinding(Label.TextProperty, "Documents");
                Frame ct1 = new Frame() { Content = lbl1, Style = (Style)Application.Current.Resources["GridStyle"] };
                sl1.Children.Add(ct1);

                StackLayout sl2 = new StackLayout() { WidthRequest = COLUMN_WIDTH, Margin = new Thickness(0), BackgroundColor = Color.Orange };
                sl2.SetBinding(Grid.RowProperty, "GridRow");
                Grid.SetColumn(sl2, 1);
                Label lbl2 = new Label() { Style = (Style)Application.Current.Resources["GridValueStyle"], HorizontalTextAlignment = TextAlignment.Center };
                // In this format string, "/" is the culture's date separator rather than a literal
                // slash. For example, 3 July 2024 is shown as 07/03/2024 under a culture that uses
                // "/".
                lbl2.SetBinding(Label.TextProperty, new Binding("DateSubmitted", stringFormat: "{0:MM/dd/yyyy}"));
                Frame ct2 = new Frame() { Content = lbl2, Style = (Style)Application.Current.Resources["GridStyle"] };
                sl2.Children.Add(ct2);

                StackLayout sl3 = new StackLayout() { WidthRequest = COLUMN_WIDTH, Margin = new Thickness(0), BackgroundColor = Color.Pink };
                sl3.SetBinding(Grid.RowProperty, "GridRow");
                Grid.SetColumn(sl3, 2);
                Label lbl3 = new Label() { Style = (Style)Application.Current.Resources["GridValueStyle"], HorizontalTextAlignment = TextAlignment.Center };
                lbl3.SetBinding(Label.TextProperty, new Binding("ValidityDate", stringFormat: "{0:MM/dd/yyyy}"));
                Frame ct3 = new Frame() { Content = lbl3, Style = (Style)Application.Current.Resources["GridStyle"] };
                sl3.Children.Add(ct3);

                lineWrapper.Children.Add(sl1);
                lineWrapper.Children.Add(sl2);
                lineWrapper.Children.Add(sl3);

                return lineWrapper;
            });
        }
    }
}
