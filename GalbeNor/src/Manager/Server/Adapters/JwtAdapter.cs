using Newtonsoft.Json;

namespace GalbeNor.Manager.Server.Adapters
{
    /// <summary>
    /// The token endpoint's answer. Only the access token is read; the other keys are ignored.
    /// </summary>
    public class JwtAdapter
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }
    }
}
