/*
 * Defines a page that lists outstanding balance entries and returns to the previous page when
 * tapped. The constructor gives the list a code-built item template, so the layout for each entry
 * comes from LoadDataTemplate and not from XAML. Each row is a horizontal strip of five
 * fixed-width colored cells, and each cell is a Frame holding a centered Label bound to one
 * property of the item. Styles and the amount converter are looked up by key, first in the page's
 * resources and then in the application's.
 */
namespace WelveFen.RALSAVO.Views
{
	using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutstandingBalancePage : ContentPage
    {
        public OutstandingBalancePage()
        {
            // This must run first because it creates the XAML-named balanceList field that the
            // next line uses.
            this.InitializeComponent();
            // DataTemplate calls LoadDataTemplate each time it needs a view, so every row gets its
            // own set of views.
            this.balanceList.ItemTemplate = new DataTemplate(this.LoadDataTemplate);
        }

        /// <summary>
        /// Pops this page off the navigation stack, returning to the page that pushed it.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await this.Navigation.PopAsync();
        }

        object LoadDataTemplate()
        {
            // Page resources are checked before application resources, so a key defined on the
            // page overrides the application-wide one. It returns null when neither has the key.
            object FindResource(string key)
            {
                // The null check is needed because a page may have no resource dictionary.
                if (Resources != null && Resources.TryGetValue(key, out var value))
                    return value;
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                // Callers cast the result with "as", so a missing style becomes null and the view
                // keeps its default look; a missing converter means the binding has none.
                return null;
            }

            // Row width is the sum of the fixed cell widths, 80 + 100 + 150 + 70 + 100 = 500.
            var row = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
            };

            // Each cell repeats one pattern: a colored, fixed-width StackLayout around a styled
            // Frame, whose content is a centered Label bound to one item property.
            var dueDateCell = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 80,
            };
            dueDateCell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            dueDateCell.SetValue(Grid.ColumnProperty, 0);
            dueDateCell.BackgroundColor = Color.Red;

            var dueDateFrame = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var dueDateLabel = new Label();
            // The date is shown as two-digit month, two-digit day and four-digit year, separated
            // by slashes.
            dueDateLabel.SetBinding(Label.TextProperty, new Binding("DueDate", stringFormat: "{0:MM/dd/yyyy}"));
            dueDateLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            dueDateLabel.Style = FindResource("GridValueStyle") as Style;

            dueDateFrame.SetValue(ContentView.ContentProperty, dueDateLabel);
            dueDateCell.Children.Add(dueDateFrame);
            row.Children.Add(dueDateCell);


            var amountCell = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 100,
            };
            amountCell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            amountCell.SetValue(Grid.ColumnProperty, 1);
            amountCell.BackgroundColor = Color.Orange;

            var amountFrame = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var amountLabel = new Label();
            // The binding passes "#,##0.00" to the converter as its parameter, then applies the "₱
            // {0}" string format to whatever the converter returns.
            amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            amountLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            amountLabel.Style = FindResource("GridValueStyle") as Style;

            amountFrame.SetValue(ContentView.ContentProperty, amountLabel);
            amountCell.Children.Add(amountFrame);
            row.Children.Add(amountCell);

            // The late-charge cell is the widest at 150, and it binds the item's LPC property.
            var lpcCell = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 150,
            };
            lpcCell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            lpcCell.SetValue(Grid.ColumnProperty, 4);
            lpcCell.BackgroundColor = Color.Orange;

            var lpcFrame = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var lpcLabel = new Label();
            // Uses the same converter, parameter and peso prefix as the amount cell, so these
            // values display alike.
            lpcLabel.SetBinding(Label.TextProperty, new Binding("LPC", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            lpcLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            lpcLabel.Style = FindResource("GridValueStyle") as Style;

            lpcFrame.SetValue(ContentView.ContentProperty, lpcLabel);
            lpcCell.Children.Add(lpcFrame);
            row.Children.Add(lpcCell);


            var insuranceCell = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 70,
            };
            insuranceCell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            insuranceCell.SetValue(Grid.ColumnProperty, 5);
            insuranceCell.BackgroundColor = Color.Pink;

            var insuranceFrame = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var insuranceLabel = new Label();
            // The insurance value is shown with the same converter and format as the other money
            // cells.
            insuranceLabel.SetBinding(Label.TextProperty, new Binding("Insurance", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            insuranceLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            insuranceLabel.Style = FindResource("GridValueStyle") as Style;

            insuranceFrame.SetValue(ContentView.ContentProperty, insuranceLabel);
            insuranceCell.Children.Add(insuranceFrame);
            row.Children.Add(insuranceCell);



            // The total cell is the last cell added, so it appears at the right end of the row.
            var totalAmountCell = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 100,
            };
            totalAmountCell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            totalAmountCell.SetValue(Grid.ColumnProperty, 6);
            totalAmountCell.BackgroundColor = Color.Pink;

            var totalAmountFrame = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var totalAmountLabel = new Label();
            // The total is read from the item's TotalAmount property. This method does not compute
            // it from the other cells.
            totalAmountLabel.SetBinding(Label.TextProperty, new Binding("TotalAmount", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            totalAmountLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            totalAmountLabel.Style = FindResource("GridValueStyle") as Style;

            totalAmountFrame.SetValue(ContentView.ContentProperty, totalAmountLabel);
            totalAmountCell.Children.Add(totalAmountFrame);
            row.Children.Add(totalAmountCell);

            // The row is returned as the root view for one list item.
            return row;
        }
    }
}
