/*
 * One-way converter that tests a bound SeedExchangeStatus against the parameter.
 * PendingExchangeRequestStatusToBoolConverter inherits it unchanged, so a change here applies to
 * both.
 */
using System;
using System.Globalization;
using GalbeNor.Enumerations;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the SeedExchangeStatus value equals the SeedExchangeStatus parameter.
    /// </summary>
    public class SeedExchangeStatusEqualConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be typed. A text parameter gives false even when it names the
            // same status.
            return value is SeedExchangeStatus status && parameter is SeedExchangeStatus other && status == other;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
