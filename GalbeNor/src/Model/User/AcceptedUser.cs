/*
 * Holds an accepted participant's profile and progress status as read from JSON. MultiRound and
 * Round are nullable, so a missing key can be told apart from false or zero, and
 * User.StatusFromAcceptedUser copies them only when they are set.
 */
using GalbeNor.Enumerations;
using Newtonsoft.Json;

namespace GalbeNor.Model.User
{
    public class AcceptedUser
    {
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }
        
        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }
        
        [JsonProperty(PropertyName = "town")]
        public string Town { get; set; }
        
        [JsonProperty(PropertyName = "zip")] 
        public string Zip { get; set; }
        
        [JsonProperty(PropertyName = "country")]
        public string  Country { get; set; }
        
        [JsonProperty(PropertyName = "fullAddress")]
        public string FullAddress { get; set; }
        
        [JsonProperty(PropertyName = "language")]
        public string  Language { get; set; }
        
        [JsonProperty(PropertyName = "status")]
        public AcceptedUserStatus Status { get; set; }
        
        [JsonProperty(PropertyName = "assignedMaterial")]
        public string AssignedMaterial { get; set; }

        [JsonProperty(PropertyName = "procedure")]
        public Procedure Procedure { get; set; }
        
        [JsonProperty(PropertyName = "pid")]
        public string Pid { get; set; }
        
        [JsonProperty(PropertyName = "multiround")]
        public bool? MultiRound { get; set; }
        
        [JsonProperty(PropertyName = "round")]
        public int? Round { get; set; }

        /// <summary>
        /// Compares the underlying enum values, so the result rests on the numeric order of
        /// AcceptedUserStatus; an equal status returns true.
        /// </summary>
        public bool IsAtLeastOnStatus(AcceptedUserStatus status)
        {
            return Status >= status;
        }
    }
}
