/*
 * Gives a text entry the same three bindable styling values as the bordered date picker: radius,
 * colour and thickness. Each value's change callback writes it into a matching auto-property.
 * Those auto-properties start at the bindable defaults (10, DarkGray, 3), because the callbacks
 * fire only on a real change.
 */
using System;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.CustomControl
{
    public partial class BorderedEntry : Entry
    {
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(
                propertyName: "BorderRadius",
                returnType: typeof(int),
                declaringType: typeof(BorderedEntry),
                defaultValue: 10,
                propertyChanged: BorderRadiusPropertyChanged);

        /// <summary>
        /// This holds the last value the bindable property delivered, or 10 before any change.
        /// Writing it directly does not update BorderRadiusProperty or notify bindings.
        /// </summary>
        public int BorderRadius
        {
            set;
            get;
        } = 10;

        public Color BorderColor
        {
            set;
            get;
        } = Color.DarkGray;

        private static void BorderRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedEntry)bindable).BorderRadius = Convert.ToInt32(newValue);
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
                propertyName: "BorderColor",
                returnType: typeof(Color),
                declaringType: typeof(BorderedEntry),
                defaultValue: Color.DarkGray,
                propertyChanged: BorderColorPropertyChanged);

        private static void BorderColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedEntry)bindable).BorderColor = (Color)newValue;
        }

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(
                propertyName: "BorderThickness",
                returnType: typeof(int),
                declaringType: typeof(BorderedEntry),
                defaultValue: 3,
                propertyChanged: BorderThicknessPropertyChanged);

        public int BorderThickness
        {
            set;
            get;
        } = 3;

        /// <summary>
        /// Converts the boxed int to an int. For example, binding BorderThickness to 5 stores 5
        /// here, while leaving it unset keeps the initial 3.
        /// </summary>
        private static void BorderThicknessPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedEntry)bindable).BorderThickness = Convert.ToInt32(newValue);
        }

    }
}
