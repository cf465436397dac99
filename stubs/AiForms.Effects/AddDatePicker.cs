// Stand-in for AddDatePicker of the AiForms.Effects package: attached properties only, no renderer. The host
// picks the date for an element with On == true and runs Command.Execute with the boxed DateTime.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace AiForms.Effects
{
    public static class AddDatePicker
    {
        public static readonly BindableProperty OnProperty =
            BindableProperty.CreateAttached("On", typeof(bool), typeof(AddDatePicker), false);

        /// <summary>
        /// The date the picker opens on.
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.CreateAttached("Date", typeof(DateTime), typeof(AddDatePicker), default(DateTime));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(AddDatePicker), null);

        public static bool GetOn(BindableObject view)
        {
            return (bool)view.GetValue(OnProperty);
        }

        public static DateTime GetDate(BindableObject view)
        {
            return (DateTime)view.GetValue(DateProperty);
        }

        public static ICommand GetCommand(BindableObject view)
        {
            return (ICommand)view.GetValue(CommandProperty);
        }
    }
}
