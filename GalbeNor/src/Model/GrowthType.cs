/*
 * Holds one growth type from JSON, reading the "alpha" key into Alpha beside its name.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class GrowthType
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "alpha")]
        public string Alpha { get; set; }
    }
}
