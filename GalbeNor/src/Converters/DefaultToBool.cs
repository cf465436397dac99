using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the value is neither null nor the default of its type.
    /// </summary>
    public class DefaultToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            Type type = value.GetType();

            return !type.IsValueType || !value.Equals(Activator.CreateInstance(type));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
