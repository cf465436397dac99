using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GalbeNor.Model;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Shows the name of the growth type with the given Alpha code, or the code itself when the
    /// code is unknown.
    /// </summary>
    public class SeedExchangeMaterialDetailsConverter : IValueConverter
    {
        private static List<GrowthType> _growthTypes;

        /// <summary>
        /// Loads the growth types once, in the culture set on AppResources at the time of the call.
        /// </summary>
        public static void Init()
        {
            _growthTypes = App.LocalDataManager.GetGrowthTypes();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string code = value as string;

            return _growthTypes?.FirstOrDefault(g => g.Alpha == code)?.Name ?? code;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
