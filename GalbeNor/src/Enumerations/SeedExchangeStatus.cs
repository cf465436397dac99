namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Sent as an int. NoExchangeStatus is the default (0), the state of a user not exchanging.
    /// </summary>
    public enum SeedExchangeStatus
    {
        NoExchangeStatus,
        Requested,
        Accepted,
        SMTAAccepted,
        Received
    }
}
