namespace GalbeNor.Enumerations
{
    /// <summary>
    /// How a request is authorized: no header, the stored bearer token, or a signed upload URL.
    /// </summary>
    public enum AuthorizationType
    {
        None,
        Client,
        Request
    }
}
