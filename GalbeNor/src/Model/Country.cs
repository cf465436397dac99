/*
 * Holds a country read from JSON: its name and its alpha3 code.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class Country
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "alpha3")]
        public string Alpha { get; set; }
    }
}
