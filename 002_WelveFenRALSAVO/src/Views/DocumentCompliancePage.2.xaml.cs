namespace WelveFen.RALSAVO.Views
{
    using WelveFen.RALSAVO.Converters;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentCompliancePage : ContentPage
    {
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
