using System;
using System.Globalization;
using GalbeNor.Enumerations;
using GalbeNor.Model.User;
using Xamarin.Forms;

namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the status of the User value comes before the AcceptedUserStatus parameter.
    /// </summary>
    public class UserStatusMinorToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is User user && parameter is AcceptedUserStatus status && user.Status < status;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
