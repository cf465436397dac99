namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Sent as an int in the sowing layout.
    /// </summary>
    public enum PlotLayout
    {
        SixPlot,
        Free,
        AlreadyMade,
        TwoXSix,
        ThreeXFour,
        FourXThree
    }
}
