/*
 * Describes a pending seed exchange request as JSON: the requester's town, country, language and
 * pid, the requested materials, contact details and a status.
 */
using System.Collections.Generic;
using GalbeNor.Enumerations;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class PendingExchangeRequest
    {
        [JsonProperty(PropertyName = "town")]
        public string Town { get; set; }

        [JsonProperty(PropertyName = "country")]
        public string Country { get; set; }

        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }

        [JsonProperty(PropertyName = "pid")]
        public string Pid { get; set; }

        [JsonProperty(PropertyName = "materials")]
        public List<string> Materials { get; set; }

        /// <summary>
        /// The JSON key is fullName, while the C# property is just Name.
        /// </summary>
        [JsonProperty(PropertyName = "fullName")]
        public string Name { get; set; }


        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }


        /// <summary>
        /// By default Newtonsoft writes an enum as its integer value, so renumbering
        /// SeedExchangeStatus changes the JSON this reads and writes.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public SeedExchangeStatus Status { get; set; }



    }
}
