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
            this.InitializeComponent();
            this.balanceList.ItemTemplate = new DataTemplate(this.LoadDataTemplate);
        }

        /// <summary>
        /// Async void is required by the tap event signature.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Only works when this page was pushed onto a navigation stack.
            await this.Navigation.PopAsync();
        }

        /// <summary>
        /// Builds one row of the balance list in code and returns an untyped object, so a caller
        /// has to cast it to the layout it needs. Every call creates a new set of views, so rows
        /// never share controls.
        /// </summary>
        object LoadDataTemplate()
        {
            // Looks in the page's resources first and the application's second, so a page-level
            // style or converter with the same key takes precedence. A missing key yields null,
            // and every "as" cast below then leaves the style or converter unset instead of
            // throwing.
            object FindResource(string key)
            {
                if (Resources != null && Resources.TryGetValue(key, out var value))
                    return value;
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                return null;
            }

            // Cells are laid out left to right at fixed widths, so the row is 500 units wide: 80 +
            // 100 + 150 + 70 + 100.
            var ST0 = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0, 0, 0, 0),
            };

            var SL1 = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 80,
            };
            // Grid.Row and Grid.Column are attached properties that only take effect while the
            // cell's parent is a Grid. Inside this horizontal StackLayout, the order in which
            // cells are added decides the layout, not these values.
            SL1.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            SL1.SetValue(Grid.ColumnProperty, 0);
            SL1.BackgroundColor = Color.Red;

            var SLF1 = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var LAB1 = new Label()
            {
            };
            // The date is formatted as month/day/year, for example 03/15/2024, whatever the device
            // culture is.
            LAB1.SetBinding(Label.TextProperty, new Binding("DueDate", stringFormat: "{0:MM/dd/yyyy}"));
            LAB1.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            LAB1.Style = FindResource("GridValueStyle") as Style;

            SLF1.SetValue(ContentView.ContentProperty, LAB1);
            SL1.Children.Add(SLF1);
            ST0.Children.Add(SL1);


            var SL2 = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 100,
            };
            SL2.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            SL2.SetValue(Grid.ColumnProperty, 1);
            SL2.BackgroundColor = Color.Orange;

            var SLF2 = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var LAB2 = new Label()
            {
            };
            // The converter receives "#,##0.00" as its parameter, and its result then goes through
            // the peso format string. If the converter turns 1234.5 into "1,234.50", the label
            // shows "₱ 1,234.50". With no converter, the raw value appears in that same format.
            LAB2.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            LAB2.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            LAB2.Style = FindResource("GridValueStyle") as Style;

            SLF2.SetValue(ContentView.ContentProperty, LAB2);
            SL2.Children.Add(SLF2);
            ST0.Children.Add(SL2);

            var SL3 = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 150,
            };
            SL3.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            SL3.SetValue(Grid.ColumnProperty, 4);
            SL3.BackgroundColor = Color.Orange;

            var SLF3 = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var LAB3 = new Label()
            {
            };
            // Column 4 comes straight after column 1 here. The numbers only affect placement if
            // this cell is moved into a Grid.
            LAB3.SetBinding(Label.TextProperty, new Binding("LPC", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            LAB3.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            LAB3.Style = FindResource("GridValueStyle") as Style;

            SLF3.SetValue(ContentView.ContentProperty, LAB3);
            SL3.Children.Add(SLF3);
            ST0.Children.Add(SL3);


            var SL4 = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 70,
            };
            SL4.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            SL4.SetValue(Grid.ColumnProperty, 5);
            SL4.BackgroundColor = Color.Pink;

            var SLF4 = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var LAB4 = new Label()
            {
            };
            LAB4.SetBinding(Label.TextProperty, new Binding("Insurance", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            LAB4.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            LAB4.Style = FindResource("GridValueStyle") as Style;

            SLF4.SetValue(ContentView.ContentProperty, LAB4);
            SL4.Children.Add(SLF4);
            ST0.Children.Add(SL4);



            var SL5 = new StackLayout
            {
                Margin = new Thickness(0, 0),
                WidthRequest = 100,
            };
            SL5.SetBinding(Grid.RowProperty, new Binding("GridRow"));
            SL5.SetValue(Grid.ColumnProperty, 6);
            SL5.BackgroundColor = Color.Pink;

            var SLF5 = new Frame
            {
                Style = FindResource("GridStyle") as Style,
            };

            var LAB5 = new Label()
            {
            };
            LAB5.SetBinding(Label.TextProperty, new Binding("TotalAmount", stringFormat: "₱ {0}", converter: FindResource("AmountDisplayConverter") as IValueConverter, converterParameter: "#,##0.00"));
            LAB5.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            LAB5.Style = FindResource("GridValueStyle") as Style;

            SLF5.SetValue(ContentView.ContentProperty, LAB5);
            SL5.Children.Add(SLF5);
            ST0.Children.Add(SL5);

            return ST0;
        }
    }
}
