using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Makes an image source of the name of an image embedded in this assembly.
    /// </summary>
    public class EmbeddedToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string name)
            {
                return ImageSource.FromResource(name, typeof(App).Assembly);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
