/*
 * A vertical stack, built once in the constructor, holding a caption label, a row with a 16 by 16
 * coloured box beside a bold value label, and a light grey rule one unit high. Each child binds to
 * this control's own bindable properties, so setting Text, Value, BoxColor or IsLineVisible
 * updates the matching child at once. The defaults are null texts, a grey box and a visible rule.
 */
using Xamarin.Forms;

namespace WelveFen.RALSAVO.CustomControl
{
    /// <summary>
    /// A caption and a value with a coloured box beside the value, and an optional line under them.
    /// </summary>
    public class ColoredBoxNameValueControl : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ColoredBoxNameValueControl), null);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(ColoredBoxNameValueControl), null);
        public static readonly BindableProperty BoxColorProperty = BindableProperty.Create(nameof(BoxColor), typeof(Color), typeof(ColoredBoxNameValueControl), Color.Gray);
        public static readonly BindableProperty IsLineVisibleProperty = BindableProperty.Create(nameof(IsLineVisible), typeof(bool), typeof(ColoredBoxNameValueControl), true);

        public ColoredBoxNameValueControl()
        {
            var caption = new Label { StyleClass = new[] { "Label" } };
            // Passing source: this makes the binding read from the control itself, so the page's
            // BindingContext, which flows down to the children, does not replace it.
            caption.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            var box = new BoxView { WidthRequest = 16, HeightRequest = 16, VerticalOptions = LayoutOptions.Center };
            box.SetBinding(BoxView.ColorProperty, new Binding(nameof(BoxColor), source: this));
            var value = new Label { StyleClass = new[] { "LabelBold" } };
            value.SetBinding(Label.TextProperty, new Binding(nameof(Value), source: this));
            var line = new BoxView { HeightRequest = 1, Color = Color.LightGray };
            // IsVisibleProperty here is the inherited VisualElement one, so the rule's visibility
            // follows IsLineVisible; false hides the rule, and the stack then lays out no space
            // for it.
            line.SetBinding(IsVisibleProperty, new Binding(nameof(IsLineVisible), source: this));

            Children.Add(caption);
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { box, value } });
            Children.Add(line);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public Color BoxColor
        {
            get => (Color)GetValue(BoxColorProperty);
            set => SetValue(BoxColorProperty, value);
        }

        public bool IsLineVisible
        {
            get => (bool)GetValue(IsLineVisibleProperty);
            set => SetValue(IsLineVisibleProperty, value);
        }
    }
}
