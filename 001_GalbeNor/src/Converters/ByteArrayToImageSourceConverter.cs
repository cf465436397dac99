using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Makes an image source of image bytes, of the path of a local file or of an http(s) URL.
    /// Anything else, null included, gives null.
    /// </summary>
    public class ByteArrayToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case byte[] bytes:
                    return ImageSource.FromStream(() => new MemoryStream(bytes));
                case string path when File.Exists(path):
                    return ImageSource.FromFile(path);
                case string url when Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                                     && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps):
                    return ImageSource.FromUri(uri);
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
