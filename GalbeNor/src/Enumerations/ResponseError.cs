namespace GalbeNor.Enumerations
{
    /// <summary>
    /// Why a request failed without an HTTP status: HttpRequestException gives NoInternet, any
    /// other exception GenericException.
    /// </summary>
    public enum ResponseError
    {
        NoInternet,
        GenericException
    }
}
