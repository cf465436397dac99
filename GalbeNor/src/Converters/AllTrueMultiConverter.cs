using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when every bound value is true. A value not yet set counts as false.
    /// </summary>
    public class AllTrueMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values != null && values.All(value => value is bool b && b);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
