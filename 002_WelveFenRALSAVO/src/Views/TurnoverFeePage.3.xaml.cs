using WelveFen.RALSAVO.CustomControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TurnoverFeePage : ContentPage
    {
        private DataTemplate CreateFeeItemTemplate()
        {
            // The factory runs once per rendered item, so each row gets its own control tree.
            return new DataTemplate(() =>
            {
                var rowLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0d),
                    Padding = new Thickness(0d)
                };

                var cellLayout = new StackLayout
                {
                    Margin = new Thickness(0d),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The column is set even though the parent is a StackLayout, which ignores it.
                Grid.SetColumn(cellLayout, 0);

                var feeControl = new LabelNameValueControl();
                feeControl.SetBinding(LabelNameValueControl.TextProperty, new Binding("Details"));
                // The converter applies the "#,##0.00" pattern first, and stringFormat then
                // prefixes the peso sign, so 1234.5 shows as "₱ 1,234.50".
                feeControl.SetBinding(LabelNameValueControl.ValueProperty, new Binding(
                    "Amount",
                    converter: (IValueConverter)FindStaticResource("AmountDisplayConverter"),
                    converterParameter: "#,##0.00",
                    stringFormat: "₱ {0}"));
                feeControl.SetValue(LabelNameValueControl.IsRightAlignValueProperty, true);
                feeControl.SetValue(LabelNameValueControl.IsBottomLineVisibleProperty, true);
                // The unboxing cast throws if LabelWidth is missing (null) or stored as anything
                // other than a double.
                feeControl.LabelWidth = (double)FindStaticResource("LabelWidth");

                cellLayout.Children.Add(feeControl);
                rowLayout.Children.Add(cellLayout);
                return rowLayout;
            });
        }

        /// <summary>
        /// Looks up the page's own resources first, then the application's, so a page-level key
        /// overrides an app-wide one. Returns null when neither has the key or Application.Current
        /// is unset.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
