/*
 * One-way converter that tells whether a bound Procedure is the one given as the parameter.
 */
using System;
using System.Globalization;
using GalbeNor.Enumerations;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the Procedure value equals the Procedure parameter.
    /// </summary>
    public class ProcedureEqualityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both sides must already be Procedure. A null value, or a parameter given as plain
            // text such as "SeedExchange", gives false rather than an exception.
            return value is Procedure procedure && parameter is Procedure other && procedure == other;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
