/*
 * Constructing it with a message immediately shows that message in an unawaited "Error!" alert.
 */
using System;

namespace GalbeNor.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException()
        {
        }

        public CustomException(string message)
        {
            _ = App.Current.MainPage.DisplayAlert("Error!", message, "Ok");
        }
    }
}
