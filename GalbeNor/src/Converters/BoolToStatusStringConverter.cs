/*
 * One-way converter that shows a bound flag as one of two localized texts from AppResources, e.g.
 * in a status label.
 */
using System;
using System.Globalization;
using GalbeNor.Resources.Translations;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Shows a bool as the translated yes or no.
    /// </summary>
    public class BoolToStatusStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, a non-bool value and false all give NO; only a boxed true gives YES.
            return value is bool b && b ? AppResources.YES : AppResources.NO;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
