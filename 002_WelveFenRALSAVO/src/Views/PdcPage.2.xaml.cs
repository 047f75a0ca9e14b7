using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdcPage : ContentPage
    {
        public PdcPage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates itemView and loads the page
            // resources that GetStyle reads first.
            LoadDataTeplete();
        }

        private void LoadDataTeplete()
        {
            itemView.ItemTemplate = CreateDynamicTmp();
        }

        /// <summary>
        /// Page resources take precedence over application resources. Returns null when neither
        /// holds the key, which leaves the default style. A non-Style value under the key throws on
        /// the cast.
        /// </summary>
        private Style GetStyle(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return (Style)value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return (Style)value;
            return null;
        }

        private DataTemplate CreateDynamicTmp()
        {
            // The factory runs once per realized row, so each row gets its own labels and style
            // lookups.
            return new DataTemplate(() =>
            {
                var statusLabel = new Label
                {
                    Style = GetStyle("GridValueStyle"),
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The binding paths are resolved against each item at runtime. A missing property
                // leaves the text empty without an error.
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
                            RowSpacing = 0,
                            ColumnSpacing  = 0,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowDefinitions = {
                                new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") },
                                new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") }
                            },
                            ColumnDefinitions = {
                                new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") },
                                new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") }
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
    }
}
