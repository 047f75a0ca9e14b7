/*
 * Implements a tappable, bordered selector control. Each bindable property's change callback
 * copies the new value either into a plain CLR property or onto a child element: BorderGrid for
 * the border styling, DisplayText for the label. Text and Placeholder changes both go through
 * UpdateDisplayText, which shows the placeholder in dark gray while Text is empty. A tap runs the
 * bound Command with CommandParameter and then raises Clicked.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelveFen.RALSAVO.CustomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawserSelector : ContentView
    {
        public DrawserSelector() => InitializeComponent();

        #region Bindable Properties

        /// <summary>
        /// Defaults to white; the change callback puts the colour into BorderGrid's fill rather
        /// than the view's own background.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(DrawserSelector), Color.White, BindingMode.TwoWay, null, BackgroundColorPropertyChanged, null, null);

        private static void BackgroundColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector) bindable;
            // When BorderGrid is null, the change is not applied here.
            if (control.BorderGrid == null)
            {
                return;
            }

            control.BorderGrid.BorderFillColor = (Color) newValue;
        }

        /// <summary>
        /// Defaults to 10. The bindable value and the BorderRadius CLR property are separate
        /// stores, and the callback writes only to BorderGrid, never to BorderRadius.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create(nameof(BorderRadius), typeof(int), typeof(DrawserSelector), 10, BindingMode.TwoWay, null, BorderRadiusPropertyChanged, null, null);
        public int BorderRadius { get; set; }
        private Color _defaultTextColor = Color.Default;

        private static void BorderRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector)bindable;
            if (control.BorderGrid == null) return;
            control.BorderGrid.BorderRadius = System.Convert.ToInt32(newValue);

        }

        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(DrawserSelector), Color.DarkGray, BindingMode.TwoWay, null, BorderColorPropertyChanged, null, null);



        private static void BorderColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector)bindable;
            if (control.BorderGrid == null) return;
            control.BorderGrid.BorderColor = (Color)newValue;
        }

        /// <summary>
        /// Defaults to 3, and is applied to BorderGrid the same way as BorderRadius.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(nameof(BorderThickness), typeof(int), typeof(DrawserSelector), 3, BindingMode.TwoWay, null, BorderThicknessPropertyChanged, null, null);
        public int BorderThickness { get; set; }

        private static void BorderThicknessPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector)bindable;
            if (control.BorderGrid == null) return;
            control.BorderGrid.BorderThickness = System.Convert.ToInt32(newValue);

        }

        /// <summary>
        /// Unlike the border properties, the Text callback copies the value into the Text CLR
        /// property, so code that reads Text sees the last bound value.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DrawserSelector), string.Empty, BindingMode.TwoWay, null, TextPropertyChanged, null, null);
        public string Text { get; set; }
        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector)bindable;
            // Null becomes an empty string, so UpdateDisplayText then shows the placeholder.
            control.Text = (newValue ?? "").ToString();
            control.UpdateDisplayText(control.Text);
        }
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(DrawserSelector), string.Empty, BindingMode.TwoWay, null, PlaceholderPropertyChanged, null, null);
        public string Placeholder { get; set; }
        private static void PlaceholderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector)bindable;
            control.Placeholder = (newValue ?? "").ToString();
            // Re-renders with the current Text, so a new placeholder appears only while Text is
            // empty.
            control.UpdateDisplayText(control.Text);
        }

        public static readonly BindableProperty ItemSourceProperty = BindableProperty.Create(nameof(ItemSource), typeof(IEnumerable), typeof(DrawserSelector), string.Empty, BindingMode.TwoWay, null, ItemSourcePropertyChanged, null, null);
        public IEnumerable ItemSource { get; set; }

        private static void ItemSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        { 
            var control = (DrawserSelector)bindable;
            control.ItemSource = (IEnumerable)newValue;
        }

        /// <summary>
        /// Command and CommandParameter are copied into CLR properties on change, and Handle_Tapped
        /// reads them when the control is tapped.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(DrawserSelector), null, BindingMode.TwoWay, null, CommandParameterPropertyChanged, null, null);
        public object CommandParameter { get; set; }

        private static void CommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector) bindable;
            control.CommandParameter = newValue;
        }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(DrawserSelector), null, BindingMode.TwoWay, null, CommandPropertyChanged, null, null);

        public ICommand Command { get; set; }

        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (DrawserSelector)bindable;
            control.Command = (ICommand) newValue;
        }
        #endregion

        #region Events
        public event EventHandler<ClickedEventArgs> Clicked;

        /// <summary>
        /// Runs Command first, passing CommandParameter, and then raises Clicked. Either one may be
        /// unset, in which case the null-conditional call skips it.
        /// </summary>
        private void Handle_Tapped(object sender, System.EventArgs e)
        {
            Command?.Execute(CommandParameter);
            // Subscribers receive null instead of a ClickedEventArgs instance.
            Clicked?.Invoke(this, null);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Does nothing when DisplayText is null. A null or empty val shows Placeholder in dark
        /// gray; otherwise it shows this.Text, not val, in _defaultTextColor. Example: with Text ""
        /// and Placeholder "Pick one", the label reads "Pick one" in DarkGray; once Text becomes
        /// "A1", it reads "A1" in the default colour.
        /// </summary>
        protected void UpdateDisplayText(string val)
        {
            if (DisplayText == null) return;

            if (string.IsNullOrEmpty(val))
            {
                DisplayText.Text = Placeholder;
                DisplayText.TextColor = Color.DarkGray;
                return;
            }
            DisplayText.Text = this.Text;
            // _defaultTextColor is Color.Default, which leaves the label's colour to the platform
            // default.
            DisplayText.TextColor = _defaultTextColor;
        }
        #endregion
    }
}
