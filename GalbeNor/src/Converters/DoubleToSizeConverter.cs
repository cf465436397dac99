using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Multiplies a size by the fraction given as parameter, e.g. "0.25".
    /// </summary>
    public class DoubleToSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double size && size >= 0 && parameter != null)
            {
                return size * double.Parse(parameter.ToString(), CultureInfo.InvariantCulture);
            }

            // A size is -1 until the first layout; it is passed on, so the request stays unset.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
