// Stand-in for AddCommand of the AiForms.Effects package: attached properties only, no renderer. The host
// makes an element with On == true and a Command tappable: a tap runs Command.Execute(CommandParameter).
using System.Windows.Input;
using Xamarin.Forms;

namespace AiForms.Effects
{
    public static class AddCommand
    {
        public static readonly BindableProperty OnProperty =
            BindableProperty.CreateAttached("On", typeof(bool), typeof(AddCommand), false);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(AddCommand), null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(AddCommand), null);

        /// <summary>
        /// The colour of the touch feedback; visual only.
        /// </summary>
        public static readonly BindableProperty EffectColorProperty =
            BindableProperty.CreateAttached("EffectColor", typeof(Color), typeof(AddCommand), Color.Default);

        public static bool GetOn(BindableObject view)
        {
            return (bool)view.GetValue(OnProperty);
        }

        public static ICommand GetCommand(BindableObject view)
        {
            return (ICommand)view.GetValue(CommandProperty);
        }

        public static object GetCommandParameter(BindableObject view)
        {
            return view.GetValue(CommandParameterProperty);
        }

        public static Color GetEffectColor(BindableObject view)
        {
            return (Color)view.GetValue(EffectColorProperty);
        }
    }
}
