/*
 * Builds the page's list item templates in code: a two-column summary row bound to
 * CheckStatusGroup and CheckCount, a framed, selectable text item for the status list, and a
 * detail row of seven coloured cells for each check. The constructor runs InitializeComponent
 * before LoadDataTemplates because the templates are assigned to the named controls itemView,
 * statusList and detailsList, which exist only after InitializeComponent. Styles and the primary
 * colour are looked up in the page's own resources first and then in the application's. The nested
 * row template is given the page through parentValues, so its resource lookups follow the same
 * page-then-application order.
 */
using Prism.Navigation;
using WelveFen.RALSAVO.Services.Models;
using System.Linq.Dynamic.Core;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;


namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdcPage : ContentPage
    {
        public PdcPage()
        {
            InitializeComponent();
            LoadDataTemplates();
        }

        private void LoadDataTemplates()
        {
            itemView.ItemTemplate = CreateSummaryItemTemplate();
            // Wrapping the method in a DataTemplate makes it a factory, so each item gets its own
            // new Frame and Label.
            statusList.ItemTemplate = new DataTemplate(LoadItemTemplate);
            // Passing this in parentValues lets the row template's FindResource reach resources
            // defined on the page, not only those on the application.
            detailsList.ItemTemplate = new DataTemplate(new CheckDetailsRowTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
        }

        private Style GetStyle(string key)
        {
            // The page dictionary is checked first, so a page-level style overrides an application
            // style with the same key; a value under that key that is not a Style makes the cast
            // throw.
            if (Resources.TryGetValue(key, out var value))
                return (Style)value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return (Style)value;
            // Returning null leaves the control with no explicit style, so a missing key never
            // throws here.
            return null;
        }

        private DataTemplate CreateSummaryItemTemplate()
        {
            // The lambda runs once per item, so each row gets fresh labels and repeats the
            // GetStyle lookups.
            return new DataTemplate(() =>
            {
                var statusLabel = new Label
                {
                    Style = GetStyle("GridValueStyle"),
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The binding path resolves against each item's BindingContext, so items need a
                // CheckStatusGroup property and, below, a CheckCount property.
                statusLabel.SetBinding(Label.TextProperty, "CheckStatusGroup");

                var countLabel = new Label
                {
                    Style = GetStyle("GridValueStyle"),
                    HorizontalTextAlignment = TextAlignment.Center
                };
                countLabel.SetBinding(Label.TextProperty, "CheckCount");

                return new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = 0,
                    Padding = 0,
                    Children =
                    {
                        new Grid
                        {
                            // Two star-width columns split the row width evenly between status and
                            // count. Only row 0 is filled, since both cells are placed at row 0 in
                            // columns 0 and 1.
                            RowSpacing = 0,
                            ColumnSpacing  = 0,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowDefinitions = {
                                new RowDefinition { Height = GridLength.Auto },
                                new RowDefinition { Height = GridLength.Auto }
                            },
                            ColumnDefinitions = {
                                new ColumnDefinition { Width = GridLength.Star },
                                new ColumnDefinition { Width = GridLength.Star }
                            },
                            Children = {
                                {
                                    new StackLayout
                                    {
                                        Margin = 0,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        BackgroundColor = Color.Blue,
                                        Children = {
                                            new Frame
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                Style  = GetStyle("GridStyle"),
                                                Content = statusLabel
                                            }

                                        }
                                    }, 0, 0
                                },
                                {
                                    new StackLayout
                                    {
                                        Margin = 0,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                         BackgroundColor = Color.Blue,
                                        Children = {
                                            new Frame
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                Style  = GetStyle("GridStyle"),
                                                Content = countLabel
                                            }
                                        }
                                    }, 1, 0
                                }
                            }
                        }
                    }
                };
            });
        }

        private object LoadItemTemplate()
        {
            Frame root = new Frame();
            // Each templated root gets its own name scope, so items created from the same template
            // do not share one.
            NameScope.SetNameScope(root, new Xamarin.Forms.Internals.NameScope());
            root.BorderColor = GetPrimaryColor();
            root.CornerRadius = 1f;
            root.Padding = new Thickness(10);

            // The "Selected" state gives the frame a light-blue background when the hosting list
            // reports the item as selected, and "Normal", which has no setters, restores the
            // default.
            VisualStateGroup commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(new VisualState { Name = "Normal" });
            VisualState selected = new VisualState { Name = "Selected" };
            selected.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = Color.FromHex("#71c7ec")
            });
            commonStates.States.Add(selected);
            VisualStateManager.GetVisualStateGroups(root).Add(commonStates);

            Label label = new Label();
            label.LineBreakMode = LineBreakMode.WordWrap;
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.VerticalTextAlignment = TextAlignment.Center;
            // The path "." binds to the item itself, so each status item is shown as its own
            // string form.
            label.SetBinding(Label.TextProperty, ".");
            root.Content = label;

            return root;
        }

        private Color GetPrimaryColor()
        {
            // Same lookup order as GetStyle: the page dictionary first, then the application
            // dictionary. Unlike GetStyle, it does not return null when the key is missing.
            if (Resources != null && Resources.TryGetValue("Primary", out object value))
            {
                return (Color)value;
            }
            return (Color)Application.Current.Resources["Primary"];
        }

        private sealed partial class CheckDetailsRowTemplate
        {
            /// <summary>
            /// Searched in array order by FindResource. Each entry may be a VisualElement, whose
            /// Resources are checked, or a ResourceDictionary; entries of any other type are
            /// skipped.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                // The row is a horizontal StackLayout, so the cells sit side by side and their
                // WidthRequest values set the column widths.
                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };

                // The date is formatted as two-digit month, two-digit day and four-digit year,
                // separated by slashes.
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
                // The converter receives "#,##0.00" as its parameter, and its output is then
                // placed into the "₱ {0}" format. If the converter resource is not found, the cast
                // of null gives null and the binding runs without a converter.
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
            /// Builds one cell: a label styled with GridValueStyle inside a frame styled with
            /// GridStyle, wrapped in a fixed-width StackLayout with the given background colour.
            /// </summary>
            private StackLayout GridCell(double width, int column, Color background, BindingBase textBinding, TextAlignment alignment)
            {
                var label = new Label
                {
                    HorizontalTextAlignment = alignment,
                    Style = (Style)FindResource("GridValueStyle")
                };
                // The text binding is supplied by the caller, so each cell can carry its own path,
                // format and converter.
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
                // The grid row comes from the item's GridRow property, while the column is fixed
                // per cell by the caller.
                cell.SetBinding(Grid.RowProperty, new Binding("GridRow"));
                Grid.SetColumn(cell, column);

                return cell;
            }

            /// <summary>
            /// Returns the first match across parentValues, then the application resources, or null
            /// when no source has the key. Callers cast the result, so a null Style or converter
            /// simply leaves that setting unset.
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

                // The null-conditional check avoids a NullReferenceException when no Application
                // instance exists.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }
        }
    }
}
