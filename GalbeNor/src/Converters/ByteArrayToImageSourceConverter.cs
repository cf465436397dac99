using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// Makes an image source of image bytes, of the path of a local file, of an http(s) URL or of
    /// image bytes in base64 (as the data pages keep their photos). Anything else, null included,
    /// gives null.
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
                case string base64 when base64.Length > 0:
                    try
                    {
                        return Convert(System.Convert.FromBase64String(base64), targetType, parameter, culture);
                    }
                    catch (FormatException)
                    {
                        return null;
                    }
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
