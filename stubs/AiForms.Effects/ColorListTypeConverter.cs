// Stand-in for the colour-list converter of the AiForms.Effects package: "#BF000000,#00000000" -> two colours.
using System.Collections.Generic;
using Xamarin.Forms;

namespace AiForms.Effects
{
    public class ColorListTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            if (value == null)
                return null;

            var colorConverter = new ColorTypeConverter();
            var colors = new List<Color>();
            foreach (var part in value.Split(','))
                colors.Add((Color)colorConverter.ConvertFromInvariantString(part.Trim()));

            return colors;
        }
    }
}
