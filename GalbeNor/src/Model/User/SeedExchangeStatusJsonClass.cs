/*
 * Wraps the JSON "status" field as a SeedExchangeStatus value.
 */
using GalbeNor.Enumerations;
using Newtonsoft.Json;

namespace GalbeNor.Model.User
{
    public class SeedExchangeStatusJsonClass
    {
        [JsonProperty(PropertyName = "status")]
        public SeedExchangeStatus SeedExchangeStatus { get; set; }
    }
}
