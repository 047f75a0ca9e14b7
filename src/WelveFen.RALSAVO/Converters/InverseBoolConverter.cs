using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Converters
{
    /// <summary>
    /// Shows one element where a flag hides another: true becomes false and false true.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool flag && flag);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool flag && flag);
    }
}
