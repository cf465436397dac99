using System.Collections.Generic;
using GalbeNor.Model;
using Newtonsoft.Json;

namespace GalbeNor.Utilities.JTWAdapters
{
    /// <summary>
    /// The sowing status as the server sends it: the ids of the samples to validate, the same ids
    /// that the validation package sends back as "sampleId", and whether it is already validated.
    /// </summary>
    public class CodesAdapter
    {
        [JsonProperty(PropertyName = "sampleIds")]
        public List<string> SampleIds { get; set; }

        [JsonProperty(PropertyName = "validated")]
        public bool Validated { get; set; }

        /// <summary>
        /// Never null: a missing list gives an empty ID list, as SowingLayout.EnabledSamplesCodes
        /// does.
        /// </summary>
        public Codes GetAdaptedObject()
        {
            return new Codes { IDs = SampleIds ?? new List<string>(), Validated = Validated };
        }
    }
}
