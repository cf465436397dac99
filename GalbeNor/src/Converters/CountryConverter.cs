using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GalbeNor.Model;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Shows the name of the country with the given Alpha code, or the code itself when the code is
    /// unknown.
    /// </summary>
    public class CountryConverter : IValueConverter
    {
        private static List<Country> _countries;

        /// <summary>
        /// Loads the countries once, in the culture set on AppResources at the time of the call.
        /// </summary>
        public static void Init()
        {
            _countries = App.LocalDataManager.GetCountries();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string code = value as string;

            return _countries?.FirstOrDefault(c => c.Alpha == code)?.Name ?? code;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
