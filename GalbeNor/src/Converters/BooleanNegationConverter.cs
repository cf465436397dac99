using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Negates a bool both ways. Anything that is not true counts as false.
    /// </summary>
    public class BooleanNegationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
