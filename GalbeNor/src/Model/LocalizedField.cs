/*
 * Pairs an English name with a current name, read from the englishName and currentName JSON keys.
 */
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class LocalizedField
    {
        [JsonProperty(PropertyName = "englishName")]
        public string EnglishName { get; set; }

        [JsonProperty(PropertyName = "currentName")]
        public string CurrentName { get; set; }
    }
}
