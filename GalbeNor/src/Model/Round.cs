/*
 * Describes one round from JSON: its number under the key "round", its year kept as a string, and
 * the canSeedExchange and canSendData flags.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class Round
    {
        [JsonProperty(PropertyName = "round")]
        public int Number { get; set; }

        [JsonProperty(PropertyName = "year")]
        public string Year { get; set; }

        [JsonProperty(PropertyName = "canSeedExchange")]
        public bool CanSeedExchange { get; set; }

        [JsonProperty(PropertyName = "canSendData")]
        public bool CanSendData { get; set; }
    }
}
