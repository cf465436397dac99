// Stand-in for AutoFit of the Forms9Patch package: how a Label's font size is fitted (visual only).
namespace Forms9Patch
{
    public enum AutoFit
    {
        None,
        Width,
        Lines,
        Height
    }
}
