namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Sent as an int. None is the default (0).
    /// </summary>
    public enum Procedure
    {
        None,
        SeedExchange
    }
}
