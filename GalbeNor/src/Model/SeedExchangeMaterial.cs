/*
 * Wraps the JSON "materials" array; each element pairs an ID with a growth type and has no
 * JsonProperty names of its own.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class SeedExchangeMaterial
    {
        [JsonProperty(PropertyName = "materials")]
        public List<SeedExchangeMaterialDetails> Materials { get; set; }
    }

    public class SeedExchangeMaterialDetails
    {
        public string Id { get; set; }
        public string GrowthType { get; set; }
    }
}
