using Xamarin.Forms;

namespace WelveFen.RALSAVO.Views
{
    public partial class PdcPage : ContentPage
    {
        private object LoadItemTemplate()
        {
            Frame root = new Frame();
            // Gives each created card its own name scope.
            NameScope.SetNameScope(root, new Xamarin.Forms.Internals.NameScope());
            root.BorderColor = GetPrimaryColor();
            root.CornerRadius = 1f;
            root.Padding = new Thickness(10);

            VisualStateGroup commonStates = new VisualStateGroup { Name = "CommonStates" };
            // The empty Normal state lets a deselected card drop the Selected background; without
            // it the card stays light blue.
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
            // "." binds the text to the item itself, the plain string entry.
            label.SetBinding(Label.TextProperty, ".");
            root.Content = label;

            return root;
        }

        private Color GetPrimaryColor()
        {
            // A Primary colour in the page's resources overrides the application's. A missing key
            // or a value that is not a Color throws.
            if (Resources != null && Resources.TryGetValue("Primary", out object value))
            {
                return (Color)value;
            }
            return (Color)Application.Current.Resources["Primary"];
        }
    }
}
