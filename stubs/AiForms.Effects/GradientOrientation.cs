// Stand-in for the gradient direction of the AiForms.Effects package: the values of Gradient.Orientation.
namespace AiForms.Effects
{
    public enum GradientOrientation
    {
        /// <summary>
        /// The first colour at the bottom, the last at the top.
        /// </summary>
        BottomTop
    }
}
