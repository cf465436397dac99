/*
 * One-way converter that counts the items of any bound sequence, for labels or triggers that need
 * a number rather than the collection.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// The number of items of a collection; null gives 0.
    /// </summary>
    public class EnumerableCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Cast<object>().Count() also walks non-generic sequences. A string counts its
            // characters, and any value that is not enumerable gives 0.
            return value is IEnumerable items ? items.Cast<object>().Count() : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
