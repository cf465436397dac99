/*
 * Shapes the JSON for a package validation: whether it arrived in good condition, plus each
 * sample's id with its list of photo strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

//....................
//    NameSpaces      //
//....................
namespace GalbeNor.Utilities.Wrappers
{
    public class ValidationPackageWrapper
    {
        [JsonProperty("arrivedInGoodConditions")]
        public bool GoodConditions {get; set;}
        [JsonProperty("samplePhotos")]
        public List<SamplePhoto> SamplePhotos {get; set;}
    }

    public class SamplePhoto
    {
        [JsonProperty("sampleId")]
        public string SampleId {get; set;}
        /// <summary>
        /// Uses the same "samplePhotos" key as the outer list, one nesting level deeper.
        /// </summary>
        [JsonProperty("samplePhotos")]
        public List<string> Photos {get; set;}
    }
}
