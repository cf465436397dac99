namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Sent as an int. NotStarted is the default (0), kept when the status could not be read.
    /// </summary>
    public enum CSERegistrationStatus
    {
        NotStarted,
        NotRegistered,
        RegisteredNew,
        RegisteredOld,
        Revoked
    }
}
