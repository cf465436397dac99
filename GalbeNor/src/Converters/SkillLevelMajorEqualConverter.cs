using System;
using System.Globalization;
using GalbeNor.Enumerations;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the SkillLevel value is the SkillLevel parameter or a higher one.
    /// </summary>
    public class SkillLevelMajorEqualConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SkillLevel level && parameter is SkillLevel minimum && level >= minimum;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
