/*
 * Wraps the single JSON "status" field as a CSERegistrationStatus value.
 */
using GalbeNor.Enumerations;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class StatusRegistrationRound2
    {
        [JsonProperty(PropertyName = "status")]
        public CSERegistrationStatus Status { get; set; }
    }
}
