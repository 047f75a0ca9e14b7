using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Converters
{
    /// <summary>
    /// An amount written with the number format given as the parameter, e.g. "#,##0.00".
    /// </summary>
    public class AmountDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IFormattable amount ? amount.ToString(parameter as string, CultureInfo.InvariantCulture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
