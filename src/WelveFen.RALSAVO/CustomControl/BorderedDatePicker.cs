/*
 * Adds corner radius, border colour and border thickness to a date picker as bindable properties,
 * so XAML or data binding can set them. When one of these values changes, its static callback
 * copies the new value into a plain auto-property of the same name, and that auto-property is what
 * callers read. The initialisers repeat the bindable defaults (10, DarkGray, 3) because a change
 * callback runs only when the value actually changes, so a default is never copied by it.
 */
using System;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.CustomControl
{
    public partial class BorderedDatePicker : DatePicker
    {
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(
                propertyName: "BorderRadius",
                returnType: typeof(int),
                declaringType: typeof(BorderedDatePicker),
                defaultValue: 10,
                propertyChanged: BorderRadiusPropertyChanged);

        /// <summary>
        /// A plain auto-property, not backed by GetValue/SetValue. Assigning it in code changes
        /// only this value, while BorderRadiusProperty keeps its own value.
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

        /// <summary>
        /// The property system passes the new value as an object. Convert.ToInt32 turns the boxed
        /// int back into an int, so a bound value of 20 ends up as BorderRadius == 20.
        /// </summary>
        private static void BorderRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedDatePicker)bindable).BorderRadius = Convert.ToInt32(newValue);
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
                propertyName: "BorderColor",
                returnType: typeof(Color),
                declaringType: typeof(BorderedDatePicker),
                defaultValue: Color.DarkGray,
                propertyChanged: BorderColorPropertyChanged);

        /// <summary>
        /// An unboxing cast. It works because BorderColorProperty is declared with return type
        /// Color.
        /// </summary>
        private static void BorderColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedDatePicker)bindable).BorderColor = (Color)newValue;
        }

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(
                propertyName: "BorderThickness",
                returnType: typeof(int),
                declaringType: typeof(BorderedDatePicker),
                defaultValue: 3,
                propertyChanged: BorderThicknessPropertyChanged);

        public int BorderThickness
        {
            set;
            get;
        } = 3;

        private static void BorderThicknessPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedDatePicker)bindable).BorderThickness = Convert.ToInt32(newValue);
        }
    }
}
