/*
 * Wraps the JSON "skillLevel" field as a SkillLevel value.
 */
using GalbeNor.Enumerations;
using Newtonsoft.Json;

namespace GalbeNor.Model.User
{
    public class SkillLevelJsonClass
    {
        [JsonProperty(PropertyName = "skillLevel")]
        public SkillLevel SkillLevel { get; set; }
    }
}
