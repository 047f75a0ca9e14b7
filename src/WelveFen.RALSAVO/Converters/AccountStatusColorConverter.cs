/*
 * Binding converter from an account status string to a Color through Helper.GetAccountStatusColor;
 * a value that is not a string reaches the helper as null, and converting back always throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Converters
{
    /// <summary>
    /// An account status shown in its colour.
    /// </summary>
    public class AccountStatusColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (Color)Helper.GetAccountStatusColor(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
