/*
 * Builds in code the list templates for a Xamarin.Forms page that lists documents in two lists:
 * submitted documents as three-column rows (name, submission date, validity date) and lacking
 * documents as single stretched cells. The constructor assigns both templates after the XAML is
 * loaded, and a tap handler pops the page from the navigation stack. The first template reads its
 * styles straight from application resources. The second template uses FindStyle, which tries the
 * page's resources before the application's.
 */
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
            // Must run before the template assignments below, because it creates the list controls
            // named in the XAML.
            this.InitializeComponent();
            this.submittedDocumentsList.ItemTemplate = this.LoadDataTemplate();
            this.lackingDocumentsList.ItemTemplate = this.CreateDocumentTemplate();
        }

        /// <summary>
        /// Pops this page so the previous page on the navigation stack shows again.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            await this.Navigation.PopAsync();
        }

        /// <summary>
        /// Fixed widths for the submitted-documents row: 200 for the name plus two 140 date columns
        /// gives a 480-wide row.
        /// </summary>
        const double FIRST_COLUMN_WIDTH = 200d;
        const double COLUMN_WIDTH = 140d;

        /// <summary>
        /// Each item becomes a horizontal row of three fixed-width cells, each a Frame around a
        /// Label. The cells bind to the item's Documents, DateSubmitted and ValidityDate
        /// properties.
        /// </summary>
        public DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                StackLayout lineWrapper = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0, Margin = new Thickness(0), Padding = new Thickness(0) };

                // The styles here come from the application resource indexer, so, unlike
                // FindStyle, page-level resources are not consulted.
                StackLayout documentCell = new StackLayout() { WidthRequest = FIRST_COLUMN_WIDTH, Margin = new Thickness(0), BackgroundColor = Color.Red };
                documentCell.SetBinding(Grid.RowProperty, "GridRow");
                Grid.SetColumn(documentCell, 0);
                Label documentLabel = new Label() { Style = (Style)Application.Current.Resources["GridValueStyle"], HorizontalTextAlignment = TextAlignment.Start };
                documentLabel.SetBinding(Label.TextProperty, "Documents");
                Frame documentFrame = new Frame() { Content = documentLabel, Style = (Style)Application.Current.Resources["GridStyle"] };
                documentCell.Children.Add(documentFrame);

                StackLayout dateSubmittedCell = new StackLayout() { WidthRequest = COLUMN_WIDTH, Margin = new Thickness(0), BackgroundColor = Color.Orange };
                dateSubmittedCell.SetBinding(Grid.RowProperty, "GridRow");
                Grid.SetColumn(dateSubmittedCell, 1);
                Label dateSubmittedLabel = new Label() { Style = (Style)Application.Current.Resources["GridValueStyle"], HorizontalTextAlignment = TextAlignment.Center };
                // Shows the date as zero-padded month, day and four-digit year separated by
                // slashes.
                dateSubmittedLabel.SetBinding(Label.TextProperty, new Binding("DateSubmitted", stringFormat: "{0:MM/dd/yyyy}"));
                Frame dateSubmittedFrame = new Frame() { Content = dateSubmittedLabel, Style = (Style)Application.Current.Resources["GridStyle"] };
                dateSubmittedCell.Children.Add(dateSubmittedFrame);

                StackLayout validityDateCell = new StackLayout() { WidthRequest = COLUMN_WIDTH, Margin = new Thickness(0), BackgroundColor = Color.Pink };
                validityDateCell.SetBinding(Grid.RowProperty, "GridRow");
                Grid.SetColumn(validityDateCell, 2);
                Label validityDateLabel = new Label() { Style = (Style)Application.Current.Resources["GridValueStyle"], HorizontalTextAlignment = TextAlignment.Center };
                validityDateLabel.SetBinding(Label.TextProperty, new Binding("ValidityDate", stringFormat: "{0:MM/dd/yyyy}"));
                Frame validityDateFrame = new Frame() { Content = validityDateLabel, Style = (Style)Application.Current.Resources["GridStyle"] };
                validityDateCell.Children.Add(validityDateFrame);

                // Order of insertion sets the left-to-right column order. Spacing 0 on the wrapper
                // keeps the cells touching.
                lineWrapper.Children.Add(documentCell);
                lineWrapper.Children.Add(dateSubmittedCell);
                lineWrapper.Children.Add(validityDateCell);

                return lineWrapper;
            });
        }

        #region Methods

        /// <summary>
        /// Builds the lacking-documents row: a single cell that stretches with FillAndExpand
        /// instead of taking a fixed width, bound only to Documents.
        /// </summary>
        private DataTemplate CreateDocumentTemplate()
        {
            return new DataTemplate(() =>
            {
                var documentLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = FindStyle("GridValueStyle")
                };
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
        /// Returns the Style stored under the key, checking the page's Resources first and then the
        /// application's. It yields null when neither has the key or the stored value is not a
        /// Style, and the label or frame then keeps its default appearance.
        /// </summary>
        private Style FindStyle(string key)
        {
            object value;
            // TryGetValue lets a missing key fall through to the next source instead of throwing.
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
