/*
 * One-way converter that picks a label by a bool, with both texts packed into one
 * ConverterParameter.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Chooses between the two strings of the parameter "whenTrue;whenFalse" by a bool value.
    /// </summary>
    public class StringChoiceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a parameter, Split gives one empty choice, so both branches return an empty
            // string. "Yes;No" gives ["Yes", "No"].
            string[] choices = (parameter as string ?? string.Empty).Split(';');

            if (value is bool b && b)
            {
                return choices[0];
            }

            // Text after a second ';' is ignored. With just "On", true gives "On" and everything
            // else, null and non-bool values included, gives an empty string.
            return choices.Length > 1 ? choices[1] : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
