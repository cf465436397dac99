// Stand-in for TintTransformation of the FFImageLoading.Transformations package: keeps the tint the app asks
// for; nothing is drawn.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class TintTransformation : ITransformation
    {
        /// <summary>
        /// The tint colour, as "#RRGGBB".
        /// </summary>
        public string HexColor { get; set; }

        /// <summary>
        /// True: the image is filled flat with HexColor.
        /// </summary>
        public bool EnableSolidColor { get; set; }
    }
}
