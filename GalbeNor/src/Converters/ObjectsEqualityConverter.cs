/*
 * One-way converter that compares the bound value with the converter parameter, for selection or
 * visibility triggers.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the value equals the parameter.
    /// </summary>
    public class ObjectsEqualityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Static object.Equals: two nulls are equal. A text parameter from XAML never equals a
            // boxed enum or number, so pass typed parameters.
            return Equals(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
