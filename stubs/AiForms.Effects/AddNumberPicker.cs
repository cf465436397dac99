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

        public static bool GetOn(BindableObject view)
        {
            return (bool)view.GetValue(OnProperty);
        }

        public static int GetMin(BindableObject view)
        {
            return (int)view.GetValue(MinProperty);
        }

        public static int GetMax(BindableObject view)
        {
            return (int)view.GetValue(MaxProperty);
        }

        public static ICommand GetCommand(BindableObject view)
        {
            return (ICommand)view.GetValue(CommandProperty);
        }
    }
}
