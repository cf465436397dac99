// Stand-in for AddNumberPicker of the AiForms.Effects package: attached properties only, no renderer. The host
// picks a number from Min to Max for an element with On == true and runs Command.Execute with the boxed int.
using System.Windows.Input;
using Xamarin.Forms;

namespace AiForms.Effects
{
    public static class AddNumberPicker
    {
        public static readonly BindableProperty OnProperty =
            BindableProperty.CreateAttached("On", typeof(bool), typeof(AddNumberPicker), false);

        public static readonly BindableProperty MinProperty =
            BindableProperty.CreateAttached("Min", typeof(int), typeof(AddNumberPicker), 0);

        public static readonly BindableProperty MaxProperty =
            BindableProperty.CreateAttached("Max", typeof(int), typeof(AddNumberPicker), 0);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(AddNumberPicker), null);

        public static void SetOn(BindableObject view, bool value)
        {
            view.SetValue(OnProperty, value);
        }

        public static bool GetOn(BindableObject view)
        {
            return (bool)view.GetValue(OnProperty);
        }

        public static void SetMin(BindableObject view, int value)
        {
            view.SetValue(MinProperty, value);
        }

        public static int GetMin(BindableObject view)
        {
            return (int)view.GetValue(MinProperty);
        }

        public static void SetMax(BindableObject view, int value)
        {
            view.SetValue(MaxProperty, value);
        }

        public static int GetMax(BindableObject view)
        {
            return (int)view.GetValue(MaxProperty);
        }

        public static void SetCommand(BindableObject view, ICommand value)
        {
            view.SetValue(CommandProperty, value);
        }

        public static ICommand GetCommand(BindableObject view)
        {
            return (ICommand)view.GetValue(CommandProperty);
        }
    }
}
