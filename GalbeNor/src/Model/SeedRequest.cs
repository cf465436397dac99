/*
 * Holds one seed request as JSON: its own id, the requester's pid and country, and the
 * smtaAccepted flag.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class SeedRequest
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "pid")]
        public string Pid { get; set; }

        [JsonProperty(PropertyName = "country")]
        public string Country { get; set; }

        [JsonProperty(PropertyName = "smtaAccepted")]
        public bool SmtaAccepted { get; set; }
    }
}
