namespace WelveFen.RALSAVO.Views
{
    using System;
    using WelveFen.RALSAVO.Converters;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentCompliancePage : ContentPage
    {
        public DocumentCompliancePage()
        {
            // Loads the XAML markup, which is compiled ahead of time because of the
            // XamlCompilation attribute.
            this.InitializeComponent();
            this.submittedDocumentsList.ItemTemplate = this.LoadDataTemplate();
            this.lackingDocumentsList.ItemTemplate = this.CreateDocumentTemplate();
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Pops this page off the navigation stack, bypassing Prism's navigation service; async
            // void, so exceptions surface on the UI thread.
            await this.Navigation.PopAsync();
        }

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

        #region Methods

        private DataTemplate CreateDocumentTemplate()
        {
            // The factory runs once per row the list realizes, so each row gets its own label,
            // frame and layouts.
            return new DataTemplate(() =>
            {
                var documentLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = FindStyle("GridValueStyle")
                };
                // Binds to the "Documents" property of each row's item, resolved by name at run
                // time.
                documentLabel.SetBinding(Label.TextProperty, "Documents");

                var documentFrame = new Frame
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Style = FindStyle("GridStyle"),
                    Content = documentLabel
                };

                var cellLayout = new StackLayout
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Blue
                };
                // Only takes effect if the cell is placed in a Grid; here its parent is a
                // StackLayout.
                Grid.SetColumn(cellLayout, 0);
                cellLayout.Children.Add(documentFrame);

                var rowLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                rowLayout.Children.Add(cellLayout);

                return rowLayout;
            });
        }

        /// <summary>
        /// Looks up a style by key, first in this page's resources, then in the application's;
        /// returns null when neither has the key or the value is not a Style, so the control keeps
        /// its default look.
        /// </summary>
        private Style FindStyle(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value as Style;
            }

            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value as Style;
            }

            return null;
        }

        #endregion
    }
}
