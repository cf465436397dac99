namespace GalbeNor.Converters
{
    /// <summary>
    /// True when the status of the exchange request equals the SeedExchangeStatus parameter.
    /// </summary>
    public class PendingExchangeRequestStatusToBoolConverter : SeedExchangeStatusEqualConverter
    {
    }
}
