// Stand-in for Gradient of the AiForms.Effects package: attached properties only, no renderer (the
// background gradient is visual).
using System.Collections.Generic;
using Xamarin.Forms;

namespace AiForms.Effects
{
    public static class Gradient
    {
        public static readonly BindableProperty OnProperty =
            BindableProperty.CreateAttached("On", typeof(bool), typeof(Gradient), false);

        public static readonly BindableProperty ColorsProperty =
            BindableProperty.CreateAttached("Colors", typeof(IList<Color>), typeof(Gradient), null);

        public static readonly BindableProperty OrientationProperty =
            BindableProperty.CreateAttached("Orientation", typeof(GradientOrientation), typeof(Gradient), GradientOrientation.BottomTop);

        public static bool GetOn(BindableObject view)
        {
            return (bool)view.GetValue(OnProperty);
        }

        /// <summary>
        /// XAML gives the colours as one comma-separated string, e.g. "#BF000000,#00000000".
        /// </summary>
        [TypeConverter(typeof(ColorListTypeConverter))]
        public static IList<Color> GetColors(BindableObject view)
        {
            return (IList<Color>)view.GetValue(ColorsProperty);
        }

        public static GradientOrientation GetOrientation(BindableObject view)
        {
            return (GradientOrientation)view.GetValue(OrientationProperty);
        }
    }
}
