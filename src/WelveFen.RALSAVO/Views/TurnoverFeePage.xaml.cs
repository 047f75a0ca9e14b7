/*
 * Builds the whole turnover-fee page in code. InitializeComponent registers styles, converters and
 * a LabelWidth value in the page resources, then nests a scrolled property header, unit details, a
 * closed-account panel and an open-account section inside a RelativeLayout. That layout also holds
 * a four-item bottom bar and floating back and logout buttons. Every shown value and command comes
 * from binding paths against the page's binding context, so the page stays blank until a view
 * model is set. The fee rows read AmountDisplayConverter and LabelWidth through FindStaticResource
 * when each row is created, so those entries must already be in Resources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelveFen.RALSAVO.Converters;
using WelveFen.RALSAVO.CustomControl;
using WelveFen.RALSAVO.ViewModels;

namespace WelveFen.RALSAVO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class TurnoverFeePage : ContentPage
    {
        /// <summary>
        /// Resolves the view model on every read, so the result is null until a
        /// TurnoverFeePageViewModel is set as the binding context.
        /// </summary>
        public ICommand BackCommand => (BindingContext as TurnoverFeePageViewModel)?.BackTapCommand;


        public ICommand LogoutCommand => (BindingContext as TurnoverFeePageViewModel)?.LogoutTapCommand;

        public TurnoverFeePage()
        {
            // Calls the code-built InitializeComponent defined below, which fills Resources and
            // sets Content.
            InitializeComponent();
        }

        /// <summary>
        /// async void is required to match the tap event signature; exceptions from PopAsync are
        /// not observed by the caller.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // PopAsync removes the top page of the navigation stack, so this page must have been
            // pushed onto one.
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Builds the whole page in code; styles and converters go into the page resources before
        /// any view that looks them up is created.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            var priceValueStyle = new Style(typeof(Label));
            priceValueStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            priceValueStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End });
            resources.Add("PriceValue", priceValueStyle);

            var lineItemStyle = new Style(typeof(BoxView));
            lineItemStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.LightGray });
            lineItemStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            lineItemStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 1d });
            resources.Add("LineItemStyle", lineItemStyle);

            var lineBreakStyle = new Style(typeof(BoxView));
            lineBreakStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Gray });
            lineBreakStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            lineBreakStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 2d });
            resources.Add("LineBreakStyle", lineBreakStyle);

            var lineBreakVerticalStyle = new Style(typeof(BoxView));
            lineBreakVerticalStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Gray });
            lineBreakVerticalStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            lineBreakVerticalStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 2d });
            resources.Add("LineBreakVerticalStyle", lineBreakVerticalStyle);

            var gridStyle = new Style(typeof(Frame));
            gridStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) });
            gridStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            gridStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            gridStyle.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.Gray });
            gridStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 0f });
            gridStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 35d });
            resources.Add("GridStyle", gridStyle);

            var gridHeaderStyle1 = new Style(typeof(Frame));
            gridHeaderStyle1.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 70d });
            gridHeaderStyle1.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) });
            gridHeaderStyle1.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            gridHeaderStyle1.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            gridHeaderStyle1.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.Gray });
            gridHeaderStyle1.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 0f });
            resources.Add("GridHeaderStyle1", gridHeaderStyle1);

            var gridHeaderStyle2 = new Style(typeof(Frame));
            gridHeaderStyle2.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            gridHeaderStyle2.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.LightGray });
            gridHeaderStyle2.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) });
            gridHeaderStyle2.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            gridHeaderStyle2.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            gridHeaderStyle2.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.Gray });
            gridHeaderStyle2.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 0f });
            resources.Add("GridHeaderStyle2", gridHeaderStyle2);

            var gridValueStyle = new Style(typeof(Label));
            gridValueStyle.Setters.Add(new Setter { Property = Label.PaddingProperty, Value = new Thickness(5, 0, 0, 0) });
            gridValueStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            gridValueStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center });
            gridValueStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            gridValueStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            resources.Add("GridValueStyle", gridValueStyle);

            var inverseBoolConverter = new InverseBoolConverter();
            var accountStatusColorConverter = new AccountStatusColorConverter();
            var amountDisplayConverter = new AmountDisplayConverter();
            resources.Add("InverseBoolConverter", inverseBoolConverter);
            resources.Add("AccountStatusColorConverter", accountStatusColorConverter);
            resources.Add("AmountDisplayConverter", amountDisplayConverter);

            NavigationPage.SetHasNavigationBar(this, false);
            var labelWidth = 150d;
            Resources.Add("LabelWidth", labelWidth);
            Resources.Add(resources);

            // Property header
            var propertyImage = new Image
            {
                HeightRequest = 300,
                Aspect = Aspect.AspectFill
            };
            propertyImage.SetBinding(Image.SourceProperty, "Property.ImageUrl");

            var projectLabel = new Label
            {
                FontSize = 25,
                FontAttributes = FontAttributes.None,
                VerticalOptions = LayoutOptions.Start,
                TextColor = (Color)Application.Current.Resources["BlueThemeGradientLight"],
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10)
            };
            projectLabel.SetBinding(Label.TextProperty, "Property.ContractUnits.Project");

            var unitDetails = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, -20, 0, 10)
            };
            unitDetails.Children.Add(CreateUnitLabel("Property.ContractUnits.PhaseBuilding"));
            unitDetails.Children.Add(CreateUnitLabel("Property.ContractUnits.BlockFloor"));
            unitDetails.Children.Add(CreateUnitLabel("Property.ContractUnits.LotUnitNumber"));

            // Closed account
            var accountClosedDisplay = new AccountClosedDisplayControl();
            Grid.SetRow(accountClosedDisplay, 2);
            accountClosedDisplay.SetBinding(VisualElement.IsVisibleProperty, "Property.IsAccountClosed");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.AccountStatusProperty, "Property.AccountStatus");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.AccountStatusColorProperty, "AccountStatusColor");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.WithinMetroPhoneNumberProperty, "LANVENOContactInfo.WithinMetroPhoneNumber");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.WithinMetroScheduleProperty, "LANVENOContactInfo.WithinMetroSchedule");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.OutsideMetroPhoneNumberProperty, "LANVENOContactInfo.OutsideMetroPhoneNumber");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.OutsideMetroScheduleProperty, "LANVENOContactInfo.OutsideMetroSchedule");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.OutsidePhilippinesScheduleProperty, "LANVENOContactInfo.OutsidePhilippinesSchedule");
            accountClosedDisplay.SetBinding(AccountClosedDisplayControl.ServiceDeskEmailProperty, "LANVENOContactInfo.ServiceDeskEmailAddress");

            var accountClosedSection = new StackLayout();
            accountClosedSection.Children.Add(accountClosedDisplay);

            // Turnover status and process
            var turnoverStatusSection = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 30)
            };
            turnoverStatusSection.Children.Add(new Label
            {
                Text = "Turnover Status",
                StyleClass = new List<string> { "SubHeaderSecond" }
            });
            turnoverStatusSection.Children.Add(new BoxView { Style = lineBreakStyle });

            var turnoverStatusControl = new ColoredBoxNameValueControl();
            Grid.SetRow(turnoverStatusControl, 2);
            turnoverStatusControl.SetValue(ColoredBoxNameValueControl.TextProperty, " ");
            turnoverStatusControl.SetValue(ColoredBoxNameValueControl.IsLineVisibleProperty, false);
            turnoverStatusControl.SetBinding(ColoredBoxNameValueControl.ValueProperty, "Property.TurnoverStatus");
            turnoverStatusControl.SetBinding(ColoredBoxNameValueControl.BoxColorProperty, "TurnoverStatusColor");
            turnoverStatusSection.Children.Add(turnoverStatusControl);

            turnoverStatusSection.Children.Add(new Label
            {
                Text = "Turnover Process",
                TextColor = Color.FromRgb(25, 51, 125),
                StyleClass = new List<string> { "LabelBold" },
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                LineBreakMode = LineBreakMode.WordWrap
            });

            var turnoverProcess = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            turnoverProcess.Children.Add(CreateProcessImage("turnover1.png", new Rectangle(0, -0.8, 0.3, 1)));
            turnoverProcess.Children.Add(CreateProcessImage("turnover2.png", new Rectangle(0.5, -0.4, 0.3, 1.1)));
            turnoverProcess.Children.Add(CreateProcessImage("turnover3.png", new Rectangle(0.98, -0.8, 0.3, 1)));
            turnoverStatusSection.Children.Add(turnoverProcess);

            // Turnover fee
            var turnoverFeeHeader = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0)
            };
            turnoverFeeHeader.Children.Add(new Label
            {
                Text = "Turnover Fee",
                StyleClass = new List<string> { "SubHeaderSecond" }
            });
            turnoverFeeHeader.Children.Add(new BoxView { Style = lineBreakStyle });

            var totalControl = new LabelNameValueControl();
            totalControl.SetValue(LabelNameValueControl.TextProperty, "Total");
            totalControl.SetBinding(LabelNameValueControl.ValueProperty,
                new Binding("TotalTurnoverFee", converter: amountDisplayConverter, converterParameter: "#,##0.00", stringFormat: "₱ {0}"));
            totalControl.SetValue(LabelNameValueControl.IsRightAlignValueProperty, true);
            totalControl.SetValue(LabelNameValueControl.IsBottomLineVisibleProperty, true);
            totalControl.LabelWidth = labelWidth;
            turnoverFeeHeader.Children.Add(totalControl);

            var breakdownGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var breakdownHeader = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0)
            };
            Grid.SetRow(breakdownHeader, 0);
            Grid.SetColumn(breakdownHeader, 0);
            breakdownHeader.Children.Add(new Label
            {
                Text = "Breakdown of Turnover Fee",
                StyleClass = new List<string> { "SubHeaderSecond" }
            });
            breakdownHeader.Children.Add(new BoxView { Style = lineBreakStyle });
            breakdownGrid.Children.Add(breakdownHeader);

            var turnoverFeeList = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };
            Grid.SetRow(turnoverFeeList, 1);
            Grid.SetColumn(turnoverFeeList, 0);
            turnoverFeeList.SetBinding(BindableLayout.ItemsSourceProperty, "TurnoverFees");
            BindableLayout.SetItemTemplate(turnoverFeeList, CreateFeeItemTemplate());
            breakdownGrid.Children.Add(turnoverFeeList);

            var breakdownScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Padding = new Thickness(0, 0, 0, 20),
                Content = breakdownGrid
            };

            var breakdownSection = new StackLayout();
            Grid.SetRow(breakdownSection, 11);
            breakdownSection.Children.Add(breakdownScroll);

            var turnoverFeeSection = new StackLayout();
            turnoverFeeSection.SetBinding(VisualElement.IsVisibleProperty, "IsForTurnover");
            turnoverFeeSection.Children.Add(turnoverFeeHeader);
            turnoverFeeSection.Children.Add(breakdownSection);

            var openAccountSection = new StackLayout();
            openAccountSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Property.IsAccountClosed", converter: inverseBoolConverter));
            openAccountSection.Children.Add(turnoverStatusSection);
            openAccountSection.Children.Add(turnoverFeeSection);

            var detailsContent = new StackLayout
            {
                Margin = new Thickness(10)
            };
            detailsContent.Children.Add(projectLabel);
            detailsContent.Children.Add(unitDetails);
            detailsContent.Children.Add(accountClosedSection);
            detailsContent.Children.Add(openAccountSection);

            var detailsFrame = new Frame
            {
                Margin = new Thickness(17, -80, 17, 0),
                Padding = new Thickness(3),
                CornerRadius = 0,
                HasShadow = false,
                Content = detailsContent
            };

            var pageContent = new StackLayout
            {
                Padding = new Thickness(0)
            };
            pageContent.Children.Add(propertyImage);
            pageContent.Children.Add(detailsFrame);

            var pageScroll = new ScrollView
            {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.StartAndExpand,
                Content = pageContent
            };

            // Bottom bar
            var bottomBar = new Grid
            {
                BackgroundColor = (Color)Application.Current.Resources["BlueThemeBottomBar"],
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(60) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            bottomBar.Children.Add(CreateBottomBarItem(0, "ChatWithUsCommand", "IconChatWithUs", "Chat with us"));
            bottomBar.Children.Add(CreateBottomBarItem(1, "BookAnAppointmentTapCommand", "IconBookAnAppointment", "Book an Appointment"));
            bottomBar.Children.Add(CreateBottomBarItem(2, "ServicesTapCommand", "IconServices", "Services"));
            bottomBar.Children.Add(CreateBottomBarItem(3, "SettingsTapCommand", "IconSettings", "Settings"));

            // Top buttons
            var backButton = new ImageButton
            {
                BackgroundColor = Color.White,
                CornerRadius = 20,
                WidthRequest = 40,
                HeightRequest = 40,
                Padding = new Thickness(5),
                Source = CreateCachedIcon("IconBackUrl")
            };
            backButton.SetBinding(ImageButton.CommandProperty, "BackTapCommand");

            var logoutButton = new ImageButton
            {
                BackgroundColor = Color.White,
                CornerRadius = 20,
                WidthRequest = 40,
                HeightRequest = 40,
                Padding = new Thickness(10),
                Source = CreateCachedIcon("IconLogoutUrl")
            };
            logoutButton.SetBinding(ImageButton.CommandProperty, "LogoutTapCommand");

            var layout = new RelativeLayout();
            layout.Children.Add(pageScroll,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => parent.Width),
                Constraint.RelativeToParent(parent => parent.Height * 0.92));
            layout.Children.Add(bottomBar,
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent => parent.Height - 60),
                Constraint.RelativeToParent(parent => parent.Width));
            layout.Children.Add(backButton,
                Constraint.Constant(20),
                Constraint.Constant(30));
            layout.Children.Add(logoutButton,
                Constraint.RelativeToParent(parent => parent.Width - 50),
                Constraint.Constant(30));

            Content = layout;
        }

        /// <summary>
        /// Each label binds one unit detail path and wraps when the text is long.
        /// </summary>
        private static Label CreateUnitLabel(string path)
        {
            var label = new Label
            {
                FontSize = 15,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };
            // The path is resolved against the page's binding context, for example
            // Property.ContractUnits.BlockFloor; a null object along the path leaves the text
            // unset.
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Layout bounds are proportional on all axes, so a negative Y such as -0.8 lifts the image
        /// above the layout's top edge.
        /// </summary>
        private static Image CreateProcessImage(string file, Rectangle bounds)
        {
            var image = new Image
            {
                Source = file,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center
            };
            // With AbsoluteLayoutFlags.All, width and height are fractions of the layout too, so
            // (0.5, -0.4, 0.3, 1.1) centres an image 30% as wide and 110% as tall as the layout.
            AbsoluteLayout.SetLayoutBounds(image, bounds);
            AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.All);
            return image;
        }

        /// <summary>
        /// Icons are fetched from a bound URI and kept in the image cache for ten days.
        /// </summary>
        private static UriImageSource CreateCachedIcon(string uriPath)
        {
            var source = new UriImageSource
            {
                CacheValidity = TimeSpan.FromDays(10),
                CachingEnabled = true
            };
            // uriPath is a binding path, not an address; a name such as IconBackUrl is looked up
            // on the binding context to get the actual URI.
            source.SetBinding(UriImageSource.UriProperty, uriPath);
            return source;
        }

        /// <summary>
        /// The tap is bound by path on the item, so the command resolves against the inherited
        /// binding context.
        /// </summary>
        private static StackLayout CreateBottomBarItem(int column, string commandPath, string iconPath, string text)
        {
            var item = new StackLayout
            {
                Spacing = 2,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // The bar has one 60-unit row, so every item sits in row 0, and column picks one of
            // the four equal star columns.
            Grid.SetRow(item, 0);
            Grid.SetColumn(item, column);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            item.GestureRecognizers.Add(tap);

            // iconPath is passed as a binding path, for example IconChatWithUs, not as a file
            // name.
            item.Children.Add(new Image
            {
                HeightRequest = 25,
                WidthRequest = 25,
                HorizontalOptions = LayoutOptions.Center,
                Source = CreateCachedIcon(iconPath)
            });

            // The indexer throws if the application resources lack BlueThemeBottomBarTextColor,
            // and the cast throws if the value is not a Color.
            item.Children.Add(new Label
            {
                Text = text,
                TextColor = (Color)Application.Current.Resources["BlueThemeBottomBarTextColor"],
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label))
            });

            return item;
        }

        /// <summary>
        /// Serves as the BindableLayout template for the TurnoverFees collection; each item is
        /// expected to expose Details and Amount.
        /// </summary>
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
                // Details becomes the name text on the left, and the formatted Amount becomes the
                // right-aligned value.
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
            // LabelWidth sits directly in Resources, while the styles and converters live in the
            // dictionary that InitializeComponent merged in; TryGetValue searches both.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
