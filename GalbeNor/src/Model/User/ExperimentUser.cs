/*
 * Holds the details of an experiment participant for JSON, implementing IUser. The plot location
 * comes from the "ground" keys into SelectedField, Town, ZipCode and Country, while home location
 * has its own residence properties. IsSchool and Round are nullable, so a missing key stays null
 * rather than false or zero.
 */
using System.Collections.Generic;
using GalbeNor.Interfaces;
using Newtonsoft.Json;

namespace GalbeNor.Model.User
{
    public class ExperimentUser : IUser
    {
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }
        
        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// The property name differs from its JSON key "groundType".
        /// </summary>
        [JsonProperty(PropertyName = "groundType")]
        public string SelectedField { get; set; }
        
        [JsonProperty(PropertyName = "groundTown")]
        public string Town { get; set; }
        
        [JsonProperty(PropertyName = "groundZip")]
        public string ZipCode { get; set; }
        
        [JsonProperty(PropertyName = "groundCountry")]
        public string Country { get; set; }
        
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
        
        [JsonProperty(PropertyName = "residenceTown")]
        public string ResidenceTown { get; set; }
        
        [JsonProperty(PropertyName = "residenceZip")]
        public string ResidenceZip { get; set; }
        
        [JsonProperty(PropertyName = "residenceCountry")]
        public string ResidenceCountry { get; set; }
        
        [JsonProperty(PropertyName = "fullAddress")]
        public string FullAddress { get; set; }

        [JsonProperty(PropertyName = "notes")]
        public string Notes { get; set; }
        
        [JsonProperty(PropertyName = "isSchool")]
        public bool? IsSchool { get; set; }
        
        [JsonProperty(PropertyName = "language")]
        public string Language { get; set; }
        
        [JsonProperty(PropertyName = "round")]
        public int? Round { get; set; }

        /// <summary>
        /// Uses the BeanSample type from SowingLayout; the list stays null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "leftover_samples")]
        public List<BeanSample> leftover_samples { get; set; }
    }
}
