namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Sent as an int. The default 0 means no level chosen yet. The order matters: the XAML shows a
    /// trait for its own level and the higher ones.
    /// </summary>
    public enum SkillLevel
    {
        Basic = 1,
        Medium = 2,
        Expert = 3
    }
}
