using Xamarin.Forms;

namespace WelveFen.RALSAVO.Views
{
    public partial class PdcPage
    {
        private sealed partial class ag
        {
            internal object LoadDataTemplate()
            {
                // Zero spacing, margin and padding make the row exactly as wide as its cells:
                // 140+140+200+140+200+140+140 = 1100 units.
                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };

                row.Children.Add(GridCell(140, 0, Color.Red,
                                          new Binding("CheckDate", stringFormat: "{0:MM/dd/yyyy}"),
                                          TextAlignment.Start));
                row.Children.Add(GridCell(140, 1, Color.Orange,
                                          new Binding("CheckNumber"),
                                          TextAlignment.Center));
                row.Children.Add(GridCell(200, 2, Color.Pink,
                                          new Binding("BankName"),
                                          TextAlignment.Center));
                row.Children.Add(GridCell(140, 0, Color.Red,
                                          new Binding("BankBranch"),
                                          TextAlignment.Start));
                row.Children.Add(GridCell(200, 1, Color.Orange,
                                          new Binding("AckReceiptNo"),
                                          TextAlignment.Center));
                // The converter receives "#,##0.00" as its parameter, and its result is then
                // placed into "₱ {0}". If it produced "1,234.50", the label would read "₱
                // 1,234.50".
                row.Children.Add(GridCell(140, 2, Color.Pink,
                                          new Binding("Amount",
                                                      converter: (IValueConverter)FindResource("AmountDisplayConverter"),
                                                      converterParameter: "#,##0.00",
                                                      stringFormat: "₱ {0}"),
                                          TextAlignment.Center));
                row.Children.Add(GridCell(140, 2, Color.Pink,
                                          new Binding("CheckStatus"),
                                          TextAlignment.Center));

                return row;
            }

            /// <summary>
            /// Each cell is a fixed-width coloured StackLayout that wraps a styled Frame holding
            /// the bound label.
            /// </summary>
            private StackLayout GridCell(double width, int column, Color background, BindingBase textBinding, TextAlignment alignment)
            {
                var label = new Label
                {
                    HorizontalTextAlignment = alignment,
                    Style = (Style)FindResource("GridValueStyle")
                };
                label.SetBinding(Label.TextProperty, textBinding);

                var cell = new StackLayout
                {
                    WidthRequest = width,
                    Margin = 0,
                    BackgroundColor = background,
                    Children =
                    {
                        new Frame { Style = (Style)FindResource("GridStyle"),
                                    Content = label }
                    }
                };
                // The row index comes from each bound item's GridRow, while the column is fixed
                // per cell. These attached values only take effect when the cell sits inside a
                // Grid.
                cell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
                Grid.SetColumn(cell, column);

                return cell;
            }

            /// <summary>
            /// Looks a key up in each entry of parentValues in order, then in the application's
            /// resources, and returns the first match. An element's own Resources are checked, and
            /// so is a bare ResourceDictionary. Returns null when nothing matches, so callers'
            /// casts yield null rather than throwing.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
                            return elementValue;
                        if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
                            return dictionaryValue;
                    }
                }

                // Application.Current can be null, so the null-conditional guards the fallback
                // lookup.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }
        }
    }
}
