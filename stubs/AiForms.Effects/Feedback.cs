// Stand-in for Feedback of the AiForms.Effects package: attached properties only, no renderer (the touch
// ripple is visual; the element's own gesture recognizers handle the tap).
using Xamarin.Forms;

namespace AiForms.Effects
{
    public static class Feedback
    {
        public static readonly BindableProperty OnProperty =
            BindableProperty.CreateAttached("On", typeof(bool), typeof(Feedback), false);

        public static readonly BindableProperty EffectColorProperty =
            BindableProperty.CreateAttached("EffectColor", typeof(Color), typeof(Feedback), Color.Default);

        public static bool GetOn(BindableObject view)
        {
            return (bool)view.GetValue(OnProperty);
        }

        public static Color GetEffectColor(BindableObject view)
        {
            return (Color)view.GetValue(EffectColorProperty);
        }
    }
}
