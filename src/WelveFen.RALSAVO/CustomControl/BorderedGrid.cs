/*
 * Adds four bindable styling values to a grid: radius, border colour, fill colour and thickness.
 * When a value changes, its static callback copies it into a plain auto-property of the same name.
 * Unlike the bordered date picker and entry, these auto-properties have no initialisers. Until a
 * value that differs from the bindable default is set, they hold their type's default instead of
 * 10, DarkGray, White or 3.
 */
using System;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.CustomControl
{
    public partial class BorderedGrid : Grid
    {
        /// <summary>
        /// Fill colour is the extra value this grid has over the bordered entry and date picker.
        /// Its default is White.
        /// </summary>
        public static readonly BindableProperty BorderFillColorProperty =
            BindableProperty.Create(
                propertyName: "BorderFillColor",
                returnType: typeof(Color),
                declaringType: typeof(BorderedGrid),
                defaultValue: Color.White,
                propertyChanged: BorderFillColorPropertyChanged);

        private static void BorderFillColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedGrid)bindable).BorderFillColor = (Color)newValue;
        }

        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(
                propertyName: "BorderRadius",
                returnType: typeof(int),
                declaringType: typeof(BorderedGrid),
                defaultValue: 10,
                propertyChanged: BorderRadiusPropertyChanged);

        /// <summary>
        /// There is no initialiser, so this starts at 0 rather than the bindable default of 10.
        /// Setting BorderRadius="10" in XAML leaves it at 0, because 10 equals the bindable
        /// property's current value and the callback never runs.
        /// </summary>
        public int BorderRadius
        {
            set;
            get;
        }

        public Color BorderColor
        {
            set;
            get;
        }

        /// <summary>
        /// Filled only by BorderFillColorPropertyChanged. Assigning it directly leaves
        /// BorderFillColorProperty unchanged.
        /// </summary>
        public Color BorderFillColor
        {
            set;
            get;
        }

        private static void BorderRadiusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedGrid)bindable).BorderRadius = Convert.ToInt32(newValue);
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
                propertyName: "BorderColor",
                returnType: typeof(Color),
                declaringType: typeof(BorderedGrid),
                defaultValue: Color.DarkGray,
                propertyChanged: BorderColorPropertyChanged);

        private static void BorderColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedGrid)bindable).BorderColor = (Color)newValue;
        }

        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(
                propertyName: "BorderThickness",
                returnType: typeof(int),
                declaringType: typeof(BorderedGrid),
                defaultValue: 3,
                propertyChanged: BorderThicknessPropertyChanged);

        /// <summary>
        /// Also has no initialiser. It reads 0 until a thickness other than 3 is set through
        /// BorderThicknessProperty.
        /// </summary>
        public int BorderThickness
        {
            set;
            get;
        }

        private static void BorderThicknessPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((BorderedGrid)bindable).BorderThickness = Convert.ToInt32(newValue);
        }
    }
}
