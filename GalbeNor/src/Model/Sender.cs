/*
 * Describes a seed sender as read from JSON: identity, town, country, language, the growth types
 * offered and a seed count.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class Sender
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "town")]
        public string Town { get; set; }

        [JsonProperty(PropertyName = "country")]
        public string Country { get; set; }

        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }

        [JsonProperty(PropertyName = "pid")]
        public string Pid { get; set; }

        [JsonProperty(PropertyName = "growthTypes")]
        public List<string> GrowthTypes { get; set; }

        /// <summary>
        /// The JSON key numberOfSeeds maps to the shorter Seeds, an int that stays 0 when the key
        /// is absent.
        /// </summary>
        [JsonProperty(PropertyName = "numberOfSeeds")]
        public int Seeds { get; set; }
    }
}
